/*
 * Reads a binary .lot file into a MapFile. It takes a segment count from the header, then reads
 * that many fixed-size records. Each record becomes a MapSegment, with its angle split into
 * degrees, minutes and seconds and its pen byte split into colour and line codes.
 */
using System;
using System.IO;
using System.Windows.Media;
namespace FastMapDotNet
{
	internal class ImportFromFile
	{
		private static int LOT_FILE_HEADER_SIZE = 430;
		private static int LOT_FILE_ENTRY_SIZE = 35;
		internal static MapFile importFromLotFile(string filename)
		{
			MapFile mapFile = new MapFile();
			byte[] bytes = File.ReadAllBytes(filename);
			// The header is not read beyond the segment count, a little-endian Int32 at offset 4.
			int count = BitConverter.ToInt32(bytes, 4);
			for (int i = 0; i < count; i++)
			{
				// Records follow the header back to back, so record i starts at 430 + 35*i; for
				// example, record 2 starts at byte 500.
				int offset = ImportFromFile.LOT_FILE_HEADER_SIZE + i * ImportFromFile.LOT_FILE_ENTRY_SIZE;
				MapSegment mapSegment = new MapSegment();
				double angle = BitConverter.ToDouble(bytes, offset);
				// The stored angle is in radians. Each cast truncates toward zero and the
				// remainder carries down, so 12.5 degrees gives 12, then 30 minutes, then 0
				// seconds; fractions of a second are dropped.
				angle = angle * 180.0 / Math.PI;
				mapSegment.Degrees = (int)angle;
				angle = (angle - mapSegment.Degrees) * 60.0;
				mapSegment.Minutes = (int)angle;
				angle = (angle - mapSegment.Minutes) * 60.0;
				mapSegment.Seconds = (int)angle;
				mapSegment.Distance = BitConverter.ToDouble(bytes, offset + 8);
				mapSegment.RotateDirection = (bytes[offset + 16] == 0) ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
				mapSegment.Radius = BitConverter.ToDouble(bytes, offset + 18);
				byte penByte = bytes[offset + 26];
				mapSegment.Pen = ImportFromFile.asPen(penByte >> 4 & 15);
				mapSegment.Line = penByte & 15;
				mapFile.Segments.Add(mapSegment);
			}
			return mapFile;
		}
		private static MapPen asPen(int colourCode)
		{
			switch (colourCode)
			{
			case 0:
				return new MapPen(Brushes.White, "White");
			case 1:
				return new MapPen(Brushes.Black, "Black");
			case 2:
				return new MapPen(Brushes.Red, "Red");
			case 3:
				return new MapPen(Brushes.Orange, "Orange");
			case 4:
				return new MapPen(Brushes.Yellow, "Yellow");
			case 5:
				return new MapPen(Brushes.Green, "Green");
			case 6:
				return new MapPen(Brushes.Blue, "Blue");
			case 7:
				return new MapPen(Brushes.Purple, "Purple");
			default:
				return new MapPen(Brushes.Black, "Black");
			}
		}
	}
}
