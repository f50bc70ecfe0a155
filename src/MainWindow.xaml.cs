/*
 * Code-behind for the editor window, which shows one MapFile twice: as rows in segmentView and as
 * a drawing in mapCanvas. Both views hold the same Segments list, so every segment edit changes
 * that list in place, refreshes the rows and redraws the canvas. Creating or opening a map sets
 * the canvas map, resets zoom and pan, draws the map, and enables printing and the segment menu
 * items.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FastMapDotNet.Util;
using Microsoft.Win32;
namespace FastMapDotNet
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Set once a map is created or opened; printing is offered only while it is true.
		/// </summary>
		private bool fileOpen;
		public MainWindow()
		{
			this.InitializeComponent();
			// The segment menu items stay off until a map exists, because their handlers use
			// mapCanvas.Map.
			this.insertBeforeMenuItem.IsEnabled = false;
			this.insertAfterMenuItem.IsEnabled = false;
			this.removeMenuItem.IsEnabled = false;
		}
		private void New_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			MapFile mapFile = new MapFile();
			// A new map starts with one default segment so the list has a row to select; the
			// insert items do nothing without a selection.
			mapFile.Segments.Add(new MapSegment());
			this.segmentView.ItemsSource = mapFile.Segments;
			this.mapCanvas.Map = mapFile;
			// reset runs before updateMap so the map is first drawn at the default zoom and pan.
			this.mapCanvas.reset();
			this.mapCanvas.updateMap();
			this.fileOpen = true;
			this.insertBeforeMenuItem.IsEnabled = true;
			this.insertAfterMenuItem.IsEnabled = true;
			this.removeMenuItem.IsEnabled = true;
		}
		private void New_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		private void OpenFile_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.DefaultExt = ".lot";
			openFileDialog.Filter = "FastMap Files (.lot)|*.lot";
			bool? result = openFileDialog.ShowDialog();
			if (result == true)
			{
				string fileName = openFileDialog.FileName;
				MapFile mapFile;
				// A file that is too short for its stored count makes the import throw here,
				// before any view state changes; it is reported and the current map stays.
				try
				{
					mapFile = ImportFromFile.importFromLotFile(fileName);
				}
				catch (Exception ex) when (ex is ArgumentException || ex is IndexOutOfRangeException)
				{
					MessageBox.Show(this, "The file " + fileName + " is truncated or not a valid .lot file.", "Open", MessageBoxButton.OK, MessageBoxImage.Error);
					return;
				}
				this.filePathTextBlock.Text = fileName;
				this.segmentView.ItemsSource = mapFile.Segments;
				this.mapCanvas.Map = mapFile;
				this.mapCanvas.reset();
				this.mapCanvas.updateMap();
				this.fileOpen = true;
				this.insertBeforeMenuItem.IsEnabled = true;
				this.insertAfterMenuItem.IsEnabled = true;
				this.removeMenuItem.IsEnabled = true;
			}
		}
		private void OpenFile_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		private void PrintFile_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// Printing uses a copy that shares the map, zoom and pan. The copy is measured and
			// arranged at the on-screen size first, because updateMap centres the drawing from
			// ActualWidth and ActualHeight.
			MapCanvas mapCanvas = (MapCanvas)this.mapCanvas.Clone();
			Size size = new Size(this.mapCanvas.ActualWidth, this.mapCanvas.ActualHeight);
			mapCanvas.Measure(size);
			mapCanvas.Arrange(new Rect(new Point(0.0, 0.0), size));
			mapCanvas.updateMap();
			PrintHelper.PrintPreview(this, mapCanvas);
		}
		private void PrintFile_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = this.fileOpen;
		}
		private void CloseApp_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
		private void CloseApp_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			this.Close();
		}
		private void fullScreenMenuItem_Click(object sender, RoutedEventArgs e)
		{
			FullScreenWindow fullScreenWindow = new FullScreenWindow();
			// The full-screen canvas shows the same MapFile instance as this window.
			fullScreenWindow.mapCanvas.Map = this.mapCanvas.Map;
			fullScreenWindow.ShowDialog();
		}
		private void Segment_SourceUpdated(object sender, DataTransferEventArgs e)
		{
			// Raised after a binding writes an edited cell into a segment, so the drawing follows
			// the edit.
			this.mapCanvas.updateMap();
		}
		private void removeMenuItem_Click(object sender, RoutedEventArgs e)
		{
			int selectedIndex = this.segmentView.SelectedIndex;
			if (selectedIndex >= 0)
			{
				// The row index is also the list index because segmentView's ItemsSource is this
				// Segments list. A List raises no change events, so the rows are refreshed by
				// hand.
				this.mapCanvas.Map.Segments.RemoveAt(selectedIndex);
				this.segmentView.Items.Refresh();
				this.mapCanvas.updateMap();
			}
		}
		private void insertBeforeMenuItem_Click(object sender, RoutedEventArgs e)
		{
			int selectedIndex = this.segmentView.SelectedIndex;
			if (selectedIndex >= 0)
			{
				this.mapCanvas.Map.Segments.Insert(selectedIndex, new MapSegment());
				this.segmentView.Items.Refresh();
				this.mapCanvas.updateMap();
			}
		}
		private void insertAfterMenuItem_Click(object sender, RoutedEventArgs e)
		{
			int selectedIndex = this.segmentView.SelectedIndex;
			if (selectedIndex >= 0)
			{
				// When the last row is selected, the index equals Count and Insert appends at the
				// end.
				this.mapCanvas.Map.Segments.Insert(selectedIndex + 1, new MapSegment());
				this.segmentView.Items.Refresh();
				this.mapCanvas.updateMap();
			}
		}
	}
}
