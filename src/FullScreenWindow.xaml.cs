/*
 * Hosts a second window with its own map canvas, which the opener fills, and closes itself when
 * the Escape key is released.
 */
using System.Windows;
using System.Windows.Input;
namespace FastMapDotNet
{
	/// <summary>
	/// Interaction logic for FullScreenWindow.xaml
	/// </summary>
	public partial class FullScreenWindow : Window
	{
		public FullScreenWindow()
		{
			this.InitializeComponent();
		}
		private void Window_KeyUp(object sender, KeyEventArgs e)
		{
			if (Key.Escape.Equals(e.Key))
			{
				this.Close();
			}
		}
	}
}
