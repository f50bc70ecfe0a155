/*
 * Draws a MapFile as a chain of lines and arcs, each starting where the previous one ended,
 * beginning at the origin. The left button pans, the right button rotates and the wheel zooms;
 * these handlers only change view fields and call updateMap. updateMap rebuilds every Path and
 * gives them all one transform, built from the average end point, the zoom, the rotation and the
 * pan.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
namespace FastMapDotNet.Util
{
	internal class MapCanvas : Canvas, ICloneable
	{
		private const double SCALE_DEFAULT = 0.25;
		private const double TRANSLATE_X_DEFAULT = 0.0;
		private const double TRANSLATE_Y_DEFAULT = 0.0;
		private double translateX;
		private double translateY;
		private double curTranslateX;
		private double curTranslateY;
		private double curRotation;
		private double rotation;
		/// <summary>
		/// Each button-down handler refuses to start while the other mode is active, so panning and
		/// rotating never run together.
		/// </summary>
		private bool dragging;
		private bool rotating;
		private System.Windows.Point dragStart;
		public MapFile Map
		{
			get;
			set;
		}
		private double scale = MapCanvas.SCALE_DEFAULT;
		public MapCanvas()
		{
			// A transparent background, unlike a null one, lets the empty area receive mouse
			// events.
			this.ClipToBounds = true;
			this.Background = Brushes.Transparent;
			this.MouseLeftButtonDown += new MouseButtonEventHandler(this.MapCanvas_MouseLeftButtonDown);
			this.MouseLeftButtonUp += new MouseButtonEventHandler(this.MapCanvas_MouseLeftButtonUp);
			this.MouseRightButtonDown += new MouseButtonEventHandler(this.MapCanvas_MouseRightButtonDown);
			this.MouseRightButtonUp += new MouseButtonEventHandler(this.MapCanvas_MouseRightButtonUp);
			this.MouseWheel += new MouseWheelEventHandler(this.MapCanvas_MouseWheel);
			this.MouseLeave += new MouseEventHandler(this.MapCanvas_MouseLeave);
			this.MouseMove += new MouseEventHandler(this.MapCanvas_MouseMove);
			this.SizeChanged += new SizeChangedEventHandler(this.MapCanvas_SizeChanged);
		}
		private void MapCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			this.updateMap();
		}
		private void MapCanvas_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.dragging)
			{
				System.Windows.Point position = e.GetPosition(this);
				// Pan follows the pointer: a drag 30 pixels to the right adds 30 to the offset
				// held when the drag began.
				this.translateX = this.curTranslateX + (position.X - this.dragStart.X);
				this.translateY = this.curTranslateY + (position.Y - this.dragStart.Y);
				this.updateMap();
			}
			if (this.rotating)
			{
				System.Windows.Point position = e.GetPosition(this);
				// Only horizontal movement rotates, at one degree per pixel.
				this.rotation = this.curRotation + (position.X - this.dragStart.X);
				this.updateMap();
			}
		}
		private void MapCanvas_MouseLeave(object sender, MouseEventArgs e)
		{
			// Leaving the canvas ends both modes, because a button released outside it is not
			// reported here.
			this.dragging = false;
			this.rotating = false;
		}
		private void MapCanvas_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			if (this.Map == null)
			{
				return;
			}
			// Delta is divided as an integer first, so a standard notch of 120 changes the zoom by
			// 0.05 and a delta of 60 changes nothing. The zoom never drops below 0.01.
			this.scale = System.Math.Max(0.01, this.scale + 0.05 * (e.Delta / 120));
			this.updateMap();
		}
		private void MapCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			this.dragging = false;
		}
		private void MapCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.Map == null || this.rotating)
			{
				return;
			}
			this.dragStart = e.GetPosition(this);
			this.curTranslateX = this.translateX;
			this.curTranslateY = this.translateY;
			this.dragging = true;
		}
		private void MapCanvas_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			this.rotating = false;
		}
		private void MapCanvas_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (this.Map == null || this.dragging)
			{
				return;
			}
			this.dragStart = e.GetPosition(this);
			this.curRotation = this.rotation;
			this.rotating = true;
		}
		public void reset()
		{
			this.scale = MapCanvas.SCALE_DEFAULT;
			this.translateX = MapCanvas.TRANSLATE_X_DEFAULT;
			this.translateY = MapCanvas.TRANSLATE_Y_DEFAULT;
		}
		public void updateMap()
		{
			if (this.Map == null)
			{
				return;
			}
			this.Children.Clear();
			List<Path> paths = new List<Path>();
			System.Windows.Point position = new System.Windows.Point(0.0, 0.0);
			System.Windows.Point center = new System.Windows.Point(0.0, 0.0);
			foreach (MapSegment segment in this.Map.Segments)
			{
				Path path = new Path();
				paths.Add(path);
				PathGeometry pathGeometry = new PathGeometry();
				path.Data = pathGeometry;
				path.Stroke = segment.Pen.Brush;
				PathFigure pathFigure = new PathFigure();
				pathGeometry.Figures.Add(pathFigure);
				pathFigure.StartPoint = position;
				// Sine for x and cosine for y make direction 0 point along +y, with angles turning
				// toward +x. For example, distance 10 at 90° moves from (0,0) to (10,0).
				double x = position.X + System.Math.Sin(segment.Direction) * segment.Distance;
				double y = position.Y + System.Math.Cos(segment.Direction) * segment.Distance;
				position = new System.Windows.Point(x, y);
				// Only end points are summed, not the origin, and they are averaged below into the
				// centre.
				center.X += x;
				center.Y += y;
				// A positive radius draws the smaller arc, since IsLargeArc stays false, to the
				// same end point on the chosen sweep side; otherwise a straight line is drawn.
				if (segment.Radius > 0.0)
				{
					ArcSegment arcSegment = new ArcSegment();
					arcSegment.Point = position;
					arcSegment.Size = new System.Windows.Size(segment.Radius, segment.Radius);
					arcSegment.RotationAngle = 0.0;
					arcSegment.IsStroked = true;
					arcSegment.SweepDirection = segment.RotateDirection;
					pathFigure.Segments.Add(arcSegment);
				}
				else
				{
					LineSegment lineSegment = new LineSegment();
					lineSegment.Point = position;
					lineSegment.IsStroked = true;
					pathFigure.Segments.Add(lineSegment);
				}
			}
			// With no segments this divides zero by zero and gives NaN, but then there are no
			// paths to use it.
			center.X = center.X / this.Map.Segments.Count;
			center.Y = center.Y / this.Map.Segments.Count;
			Transform transform = this.createMapTransform(center);
			foreach (Path shape in paths)
			{
				shape.RenderTransform = transform;
				this.Children.Add(shape);
			}
		}
		private Transform createMapTransform(System.Windows.Point center)
		{
			// The steps apply in order: move the centre to the origin, scale with y flipped so
			// heading 0 points up, rotate, then move to the canvas middle plus the pan.
			System.Windows.Point middle = new System.Windows.Point(this.ActualWidth / 2.0, this.ActualHeight / 2.0);
			TransformGroup transformGroup = new TransformGroup();
			transformGroup.Children.Add(new TranslateTransform(-center.X, -center.Y));
			transformGroup.Children.Add(new ScaleTransform(this.scale, -this.scale));
			transformGroup.Children.Add(new RotateTransform(this.rotation));
			transformGroup.Children.Add(new TranslateTransform(middle.X + this.translateX, middle.Y + this.translateY));
			return transformGroup;
		}
		public object Clone()
		{
			// The copy starts with no rotation or drag state and has zero actual size until it is
			// measured and arranged.
			return new MapCanvas
			{
				Map = this.Map,
				scale = this.scale,
				translateX = this.translateX,
				translateY = this.translateY
			};
		}
	}
}
