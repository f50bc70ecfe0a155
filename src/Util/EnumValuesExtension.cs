/*
 * A XAML markup extension that yields every value of the enum type given as a constructor argument
 * or property. ProvideValue throws if no type was set.
 */
using System;
using System.Windows.Markup;
namespace FastMapDotNet.Util
{
	[MarkupExtensionReturnType(typeof(object[]))]
	public class EnumValuesExtension : MarkupExtension
	{
		[ConstructorArgument("enumType")]
		public Type EnumType
		{
			get;
			set;
		}
		public EnumValuesExtension()
		{
		}
		public EnumValuesExtension(Type enumType)
		{
			this.EnumType = enumType;
		}
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			if (this.EnumType == null)
			{
				throw new ArgumentException("The enum type is not set");
			}
			return Enum.GetValues(this.EnumType);
		}
	}
}
