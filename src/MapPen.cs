/*
 * Pairs a brush with a display name for a segment's stroke. Equality and hashing use only the
 * description, so two pens with the same name match even if their brushes differ.
 */
using System.Windows.Media;
namespace FastMapDotNet
{
	internal class MapPen
	{
		public Brush Brush
		{
			get;
			set;
		}
		public string Description
		{
			get;
			set;
		}
		public MapPen()
		{
			this.Brush = Brushes.White;
			this.Description = "White";
		}
		public MapPen(Brush brush, string description)
		{
			this.Brush = brush;
			this.Description = description;
		}
		public override string ToString()
		{
			return this.Description;
		}
		public override bool Equals(object obj)
		{
			return obj != null && this.GetType() == obj.GetType() && this.Description.Equals((obj as MapPen).Description);
		}
		public override int GetHashCode()
		{
			return this.Description.GetHashCode();
		}
	}
}
