/*
 * Turns a map canvas into a one-page print preview. It scales the canvas to the printer's
 * imageable area, writes it into an XPS package held in memory, and shows the resulting fixed
 * document in a PrintPreviewWindow owned by the caller. The package is registered in PackageStore
 * under a memory URI while the preview is open and removed after the window closes.
 */
using System.IO;
using System.IO.Packaging;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
namespace FastMapDotNet.Util
{
	internal static class PrintHelper
	{
		public static void PrintPreview(Window owner, MapCanvas mapCanvas)
		{
			PrintDialog printDialog = new PrintDialog();
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (Package package = Package.Open(memoryStream, FileMode.Create, FileAccess.ReadWrite))
				{
					// Capabilities for the dialog's current queue and ticket supply the imageable
					// page area used by fitPage.
					PrintCapabilities printCapabilities = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);
					string packageUriString = "memorystream://data.xps";
					System.Uri packageUri = new System.Uri(packageUriString);
					PackageStore.AddPackage(packageUri, package);
					XpsDocument xpsDocument = new XpsDocument(package, CompressionOption.Maximum, packageUriString);
					System.Windows.Xps.XpsDocumentWriter xpsDocumentWriter = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
					fitPage(mapCanvas, printCapabilities);
					xpsDocumentWriter.Write(mapCanvas, printDialog.PrintTicket);
					System.Windows.Documents.FixedDocumentSequence fixedDocumentSequence = xpsDocument.GetFixedDocumentSequence();
					xpsDocument.Close();
					PrintPreviewWindow printPreviewWindow = new PrintPreviewWindow(fixedDocumentSequence);
					printPreviewWindow.Owner = owner;
					printPreviewWindow.ShowDialog();
					PackageStore.RemovePackage(packageUri);
				}
			}
		}
		private static void fitPage(MapCanvas mapCanvas, PrintCapabilities capabilities)
		{
			// The smaller ratio is used so the whole canvas fits: an 800 by 600 canvas on a 720 by
			// 960 area gives min(0.9, 1.6) = 0.9.
			double factor = System.Math.Min(capabilities.PageImageableArea.ExtentWidth / mapCanvas.ActualWidth, capabilities.PageImageableArea.ExtentHeight / mapCanvas.ActualHeight);
			mapCanvas.LayoutTransform = new ScaleTransform(factor, factor);
			Size size = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);
			mapCanvas.Measure(size);
			mapCanvas.Arrange(new Rect(new Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), size));
		}
	}
}
