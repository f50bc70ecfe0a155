/*
 * Shows a paginated document as a print preview, setting it as the data context so the window's
 * bindings can reach it.
 */
using System.Windows;
using System.Windows.Documents;
namespace FastMapDotNet
{
	/// <summary>
	/// Interaction logic for PrintPreviewWindow.xaml
	/// </summary>
	public partial class PrintPreviewWindow : Window
	{
		public PrintPreviewWindow(IDocumentPaginatorSource document)
		{
			this.InitializeComponent();
			this.DataContext = document;
		}
	}
}
