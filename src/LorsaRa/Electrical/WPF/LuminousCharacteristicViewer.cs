/*
 * Draws a polar light-distribution diagram inside a templated WPF control. It builds a grid of
 * concentric rings and diameter lines, a polyline for each C-plane of a LuminousCharacteristic,
 * and legend entries in a Grid. All geometry is built in a unit square centred on (0.5, 0.5). A
 * single shared TransformGroup, rebuilt on size changes, maps that square onto the control. Setup
 * rebuilds everything after the template is applied and whenever Characteristic, MaxLuminosity,
 * LuminosityStep or AngleStep change. Canvas paths carry one of two static marker tags so axes and
 * curves can be removed independently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls;
using System.Windows.Media;
using LorsaRa.Math;
using System.Windows.Shapes;
using Prop = LorsaRa.Products.Electrical.WPF.Properties;
using LorsaRa.UI.WPF;

namespace LorsaRa.Products.Electrical.WPF
{
	/// <summary>
	/// Polar diagram Viewer for light solid characteristics.
	/// </summary>
	public class LuminousCharacteristicViewer : Control
	{
		#region -  Fields  -

		/// <summary>
		/// Changing the characteristic routes through PropertyChanged into Setup, which rebuilds
		/// axes, curves and legend.
		/// </summary>
		public static readonly DependencyProperty CharacteristicProperty = DependencyProperty.Register("Characteristic"
							, typeof(LuminousCharacteristic)
							, typeof(LuminousCharacteristicViewer)
							, new PropertyMetadata(PropertyChanged)
							);

		/// <summary>
		/// The style properties have no change callback, so a new style shows only after the next
		/// Setup.
		/// </summary>
		public static readonly DependencyProperty C0StyleProperty = DependencyProperty.Register("C0Style"
							, typeof(Style)
							, typeof(LuminousCharacteristicViewer)
							);

		public static readonly DependencyProperty C90StyleProperty = DependencyProperty.Register("C90Style"
							, typeof(Style)
							, typeof(LuminousCharacteristicViewer)
							);

		public static readonly DependencyProperty C180StyleProperty = DependencyProperty.Register("C180Style"
							, typeof(Style)
							, typeof(LuminousCharacteristicViewer)
							);

		public static readonly DependencyProperty C270StyleProperty = DependencyProperty.Register("C270Style"
							, typeof(Style)
							, typeof(LuminousCharacteristicViewer)
							);

		/// <summary>
		/// The default of -1, or any value up to zero, makes Setup derive the maximum from the
		/// characteristic; with no characteristic a negative value leaves the axes undrawn.
		/// </summary>
		public static readonly DependencyProperty MaxLuminosityProperty = DependencyProperty.Register("MaxLuminosity"
							, typeof(double)
							, typeof(LuminousCharacteristicViewer)
							, new PropertyMetadata(-1.0, PropertyChanged)
							);

		/// <summary>
		/// Percentage of the maximum luminosity between neighbouring rings; the default 10 gives
		/// ten rings.
		/// </summary>
		public static readonly DependencyProperty LuminosityStepProperty = DependencyProperty.Register("LuminosityStep"
							, typeof(double)
							, typeof(LuminousCharacteristicViewer)
							, new PropertyMetadata(10.0, PropertyChanged)
							);

		/// <summary>
		/// Angle in radians between diameter lines; the default PI/6 draws six diameters, i.e.
		/// twelve spokes 30° apart.
		/// </summary>
		public static readonly DependencyProperty AngleStepProperty = DependencyProperty.Register("AngleStep"
							, typeof(double)
							, typeof(LuminousCharacteristicViewer)
							, new PropertyMetadata(AngleHelper.PI / 6, PropertyChanged)
							);

		public static readonly DependencyProperty AxesEllipseStyleProperty = DependencyProperty.Register("AxesEllipseStyle"
							, typeof(Style)
							, typeof(LuminousCharacteristicViewer)
							);

		public static readonly DependencyProperty AxesLineStyleProperty = DependencyProperty.Register("AxesLineStyle"
							, typeof(Style)
							, typeof(LuminousCharacteristicViewer)
							);

		/// <summary>
		/// Shared by every Path's geometry; replaced by PrepareRangeTransform and pushed to paths
		/// by UpdateRange.
		/// </summary>
		private TransformGroup _rangeTransform;
		private Canvas _canvas;
		private Grid _panel;
		/// <summary>
		/// Plain marker objects compared by reference in RemoveChildren to tell axis paths from
		/// curve paths.
		/// </summary>
		private static object AxesTag = new object();
		private static object CharacteristicTag = new object();
		#endregion

		#region - Construction  -

		static LuminousCharacteristicViewer()
		{
			// Makes the control look up its default template by its own type.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(LuminousCharacteristicViewer), new FrameworkPropertyMetadata(typeof(LuminousCharacteristicViewer)));
		}

		/// <summary>
		/// Initializes new instance of LuminousCharacteristicViewer.
		/// </summary>
		public LuminousCharacteristicViewer()
		{
			// A resize only recomputes the transform; the unit-square geometry stays as built.
			SizeChanged += OnSizeChanged;
		}

		#endregion - Construction -

		#region -  Properties  -

		/// <summary>
		/// gets or sets luminous characteristic to show.
		/// </summary>
		public LuminousCharacteristic Characteristic
		{
			get { return (LuminousCharacteristic)GetValue(CharacteristicProperty); }
			set { SetValue(CharacteristicProperty, value); }
		}

		/// <summary>
		/// gets or sets maximal luminosity value.
		/// </summary>
		/// <remarks>
		/// If set 0 value, then value will be calculated.
		/// </remarks>
		public double MaxLuminostity
		{
			get { return (double)GetValue(MaxLuminosityProperty); }
			set { SetValue(MaxLuminosityProperty, value); }
		}

		public double LuminosityStep
		{
			get { return (double)GetValue(LuminosityStepProperty); }
			set { SetValue(LuminosityStepProperty, value); }
		}

		public double AngleStep
		{
			get { return (double)GetValue(AngleStepProperty); }
			set { SetValue(AngleStepProperty, value); }
		}

		/// <summary>
		/// gets or sets style for axes lines.
		/// </summary>
		public Style AxesLineStyle
		{
			get { return (Style)GetValue(AxesLineStyleProperty); }
			set { SetValue(AxesLineStyleProperty, value); }
		}


		/// <summary>
		/// gets or sets style for axes ellipses.
		/// </summary>
		public Style AxesEllipseStyle
		{
			get { return (Style)GetValue(AxesEllipseStyleProperty); }
			set { SetValue(AxesEllipseStyleProperty, value); }
		}

		/// <summary>
		/// gets or sets style for plane C = 0.
		/// </summary>
		public Style C0Style
		{
			get { return (Style)GetValue(C0StyleProperty); }
			set { SetValue(C0StyleProperty, value); }
		}

		/// <summary>
		/// gets or sets style for plane C = 90 °.
		/// </summary>
		public Style C90Style
		{
			get { return (Style)GetValue(C90StyleProperty); }
			set { SetValue(C90StyleProperty, value); }
		}

		/// <summary>
		/// gets or sets style for plane C = 180 °.
		/// </summary>
		public Style C180Style
		{
			get { return (Style)GetValue(C180StyleProperty); }
			set { SetValue(C180StyleProperty, value); }
		}

		/// <summary>
		/// gets or sets style for plane C = 270 °.
		/// </summary>
		public Style C270Style
		{
			get { return (Style)GetValue(C270StyleProperty); }
			set { SetValue(C270StyleProperty, value); }
		}

		private TransformGroup RangeTransform { get { return _rangeTransform; } }

		#endregion
		#region - Methods -

		/// <summary>
		/// Is called when ApplyTemplate complete.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Setup does nothing while no canvas is found, so property changes before the template
			// is applied draw nothing.
			_canvas = Helper.FindChild<Canvas>(this);
			_panel = Helper.FindChild<Grid>(this);
			Setup();
		}

		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			UpdateRange(true);
		}

		/// <summary>
		/// Setup new geometries.
		/// </summary>
		private void Setup()
		{
			if (_canvas == null)
				return;

			double maxLuminosity = MaxLuminostity;
			LuminousCharacteristic characteristic = Characteristic;
			// Rounds the peak to the nearest ten and adds ten, e.g. peak 237 gives 23.7, rounded
			// to 24, so 250; peak 231 gives 240.
			if(maxLuminosity <= 0 && characteristic != null) // automatický výpočet hodnoty
				maxLuminosity = Convert.ToInt32(characteristic.MaxLuminousity / 10) * 10 + 10;

			// The legend is cleared here because AddCharacteristicValues places items by the
			// panel's current child count.
			_panel.Children.Clear();
			CreateAxes(maxLuminosity);
			CreateCharacteristicGeometry(maxLuminosity);
			// Reuses the transform from the last size change instead of measuring again.
			UpdateRange(false);
		}

		/// <summary>
		/// Creates axes grid geometries.
		/// </summary>
		/// <param name="maxLuminosity">Maximal luminosity in luminous plot.</param>
		private void CreateAxes(double maxLuminosity)
		{
			RemoveChildren(AxesTag);
			if (maxLuminosity < 0)
				return;

			Point center = new Point(0.5, 0.5);
			Style ellipseStyle = AxesEllipseStyle;
			Style lineStyle = AxesLineStyle;

			// Scales luminosity so the maximum reaches radius 0.5; e.g. max 250 and step 10 give
			// units 0.002 and increment 0.05, so rings at 0.05 to 0.5 with tooltips 25 to 250
			// cd/klm.
			double units = 0.5 / maxLuminosity;
			double radiusIncrement = maxLuminosity * LuminosityStep / 100 * units;
			//elipsy
			double radius = radiusIncrement;
			double maxRadius = 0.5;
			// The half-increment tolerance lets floating-point drift still produce the outer ring,
			// which is clamped to exactly 0.5 before stopping.
			while (radius <= maxRadius + radiusIncrement / 2)
			{
				if (radius >= maxRadius)
				{
					radius = maxRadius;
					AddEllipe(center, radius, ellipseStyle, string.Format("{0} [cd/klm]", radius / units), AxesTag);
					break;
				}
				AddEllipe(center, radius, ellipseStyle, string.Format("{0} [cd/klm]", radius / units), AxesTag);
				radius += radiusIncrement;
			}

			// osy
			double angleIncrement = AngleStep;
			double angle = 0;
			double maxAngle = AngleHelper.PI;
			// Angles run from 0 to just below PI because each line is a full diameter through the
			// centre.
			while (angle < maxAngle)
			{
				//cx + r * cos (phi), cy + r sin (phi)  - polar to cartezian
				double dx = maxRadius * System.Math.Cos(angle);
				double dy = maxRadius * System.Math.Sin(angle);
				// Passing no data value makes the axis lines invisible to hit testing, so they
				// show no tooltip.
				AddLine(lineStyle, null, AxesTag, new Point(center.X + dx, center.Y + dy), new Point(center.X - dx, center.Y - dy));
				angle += angleIncrement;
			}
		}

		/// <summary>
		/// Creates transform for elements.
		/// </summary>
		private void PrepareRangeTransform()
		{
			double width = ActualWidth;
			// Subtracts the legend grid's height so the square plot fits in the remaining area.
			double height = ActualHeight - _panel.ActualHeight;

			double min = System.Math.Min(width, height);
			TransformGroup result = new TransformGroup();
			// A unit point (x, y) maps to ((x + X)·min, (1 − y)·min), flipping y upward; e.g.
			// 400×300 gives min 300, X = 1/6, and centre (0.5, 0.5) lands at (200, 150).
			result.Children.Add(new TranslateTransform() { X = (width - min) / (2 * min), Y = -1 });
			result.Children.Add(new ScaleTransform(min, -min));
			_rangeTransform = result;
		}

		/// <summary>
		/// Rings keep hit testing and show the data value as a tooltip.
		/// </summary>
		private void AddEllipe(Point center, double radius, Style pathStyle, object dataValue, object tag)
		{
			Path result = new Path() { Tag = tag, ToolTip = dataValue, };
			if (pathStyle != null)
				result.Style = pathStyle;

			EllipseGeometry eg = new EllipseGeometry();
			eg.Center = center;
			eg.RadiusX = radius;
			eg.RadiusY = radius;
			result.Data = eg;

			_canvas.Children.Add(result);
		}

		private void AddLine(Style pathStyle, object dataValue, object tag, params Point[] points)
		{
			// With no points nothing is added, so planes without samples draw no curve.
			if (points.Length == 0)
				return;

			Path path = new Path() { Tag = tag };
			if (dataValue != null)
				path.ToolTip = dataValue;
			else
				path.IsHitTestVisible = false;
			if (pathStyle != null)
				path.Style = pathStyle;

			PathFigure figure = new PathFigure();
			figure.StartPoint = points[0];
			// The remaining points form one stroked polyline; a single point yields an empty
			// segment.
			PolyLineSegment segment = new PolyLineSegment(points.Skip(1), true);
			figure.Segments.Add(segment);
			PathGeometry geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			path.Data = geometry;

			_canvas.Children.Add(path);
		}

		/// <summary>
		/// Updates all Path elements transform.
		/// </summary>
		/// <param name="prepareRangeTransform">States when recaalculate RangeTransform.</param>
		private void UpdateRange(bool prepareRangeTransform)
		{
			if(prepareRangeTransform)
				PrepareRangeTransform();

			// The transform goes on the geometry, not the Path, so stroke thickness stays unscaled
			// while positions stretch to the control size.
			foreach (object child in _canvas.Children)
			{
				if (child is Path)
					(child as Path).Data.Transform = RangeTransform;
			}
		}

		/// <summary>
		/// Parse LuminousCharacteristic and creates light distribution diagram geometry.
		/// </summary>
		private void CreateCharacteristicGeometry(double maxLuminosity)
		{
			RemoveChildren(CharacteristicTag);
			LuminousCharacteristic characteristic = Characteristic;
			if (characteristic == null)
				return;

			// Uses the same scale as the rings, so a curve point at maxLuminosity sits on the
			// outer ring.
			double luminocityRatio = 0.5 / maxLuminosity;
			// Each symmetry case chooses which stored planes to draw and mirrors some with negated
			// angles to fill the missing half; mirrored copies that repeat a label pass addLegend
			// false so each label appears once.
			switch (characteristic.Symetry)
			{
				case LuminousCharacteristic.Symetries.NoSymetry:
					AddCharacteristicValues(characteristic, 0, Prop.Resources.C0Plane, C0Style, false, luminocityRatio);
					AddCharacteristicValues(characteristic, AngleHelper.PIHalf, Prop.Resources.C90Plane, C90Style, false, luminocityRatio);
					AddCharacteristicValues(characteristic, AngleHelper.PI, Prop.Resources.C180Plane, C180Style, true, luminocityRatio);
					AddCharacteristicValues(characteristic, -AngleHelper.PIHalf, Prop.Resources.C270Plane, C270Style, true, luminocityRatio);
					break;
				case LuminousCharacteristic.Symetries.QuadrantalSymetry:
					AddCharacteristicValues(characteristic, 0, Prop.Resources.C0Plane, C0Style, false, luminocityRatio);
					AddCharacteristicValues(characteristic, 0, Prop.Resources.C0Plane, C0Style, true, luminocityRatio, false);
					break;
				case LuminousCharacteristic.Symetries.SemicircularSymetry:
					AddCharacteristicValues(characteristic, 0, Prop.Resources.C0Plane, C0Style, false, luminocityRatio);
					AddCharacteristicValues(characteristic, AngleHelper.PI, Prop.Resources.C180Plane, C180Style, true, luminocityRatio);
					AddCharacteristicValues(characteristic, AngleHelper.PIHalf, Prop.Resources.C90Plane, C90Style, false, luminocityRatio);
					AddCharacteristicValues(characteristic, AngleHelper.PIHalf, Prop.Resources.C90Plane, C90Style, true, luminocityRatio, false);
					break;
				case LuminousCharacteristic.Symetries.QuarterAxial:
					AddCharacteristicValues(characteristic, 0, Prop.Resources.C0Plane, C0Style, false, luminocityRatio);
					AddCharacteristicValues(characteristic, AngleHelper.PIHalf, Prop.Resources.C90Plane, C90Style, false, luminocityRatio);
					AddCharacteristicValues(characteristic, 0, Prop.Resources.C180Plane, C180Style, true, luminocityRatio);
					AddCharacteristicValues(characteristic, AngleHelper.PIHalf, Prop.Resources.C270Plane, C270Style, true, luminocityRatio);
					break;
				case LuminousCharacteristic.Symetries.AxialSymetry:
					AddCharacteristicValues(characteristic, 0, Prop.Resources.C0Plane, C0Style, false, luminocityRatio);
					AddCharacteristicValues(characteristic, 0, Prop.Resources.C0Plane, C0Style, true, luminocityRatio, false);
					AddCharacteristicValues(characteristic, AngleHelper.PIHalf, Prop.Resources.C90Plane, C90Style, true, luminocityRatio);
					AddCharacteristicValues(characteristic, AngleHelper.PIHalf, Prop.Resources.C90Plane, C90Style, false, luminocityRatio, false);
					break;
			}

		}

		/// <summary>
		/// Removes all childs with specified tag.
		/// </summary>
		/// <param name="tag"></param>
		private void RemoveChildren(object tag)
		{
			// Walks backwards so RemoveAt does not shift indices still to be visited.
			for (int i = _canvas.Children.Count-1; i >= 0;i-- )
			{
				Path p = _canvas.Children[i] as Path;
				// Tag is compared by reference against the marker objects, so only paths created
				// with that exact marker are removed.
				if (p != null && p.Tag == tag)
					_canvas.Children.RemoveAt(i);
			}
		}

		private void AddCharacteristicValues(LuminousCharacteristic characteristic, double angle, string dataValue, Style style, bool negateAngles, double radiusRatio, bool addLegend=true)
		{
			LuminousCharacteristic.CPlane plane = GetPlane(characteristic, angle);
			if (plane != null)
			{
				// Each sample becomes a unit-square point at distance intensity·radiusRatio from
				// the centre.
				Point[] points = plane.LuminousIntensities.Select(item =>
				{
					// Adding 3PI/2 points angle 0 straight down once the transform flips y;
					// negating angles mirrors the curve to the other side, e.g. intensity 250 at
					// ratio 0.002 and angle 0 gives (0.5, 0.0), the bottom edge.
					double polarAngle = (negateAngles ? -item.Angle : item.Angle) + AngleHelper.PIThreeHalves;
					double intensity = item.Intensity;
					return new Point(0.5 + System.Math.Cos(polarAngle) * intensity * radiusRatio, 0.5 + System.Math.Sin(polarAngle) * intensity * radiusRatio);
				}).ToArray();

				AddLine(style, dataValue, CharacteristicTag, points);
				if (addLegend)
				{
					StackPanel sp = new StackPanel() { Orientation = Orientation.Horizontal };
					sp.Children.Add(new Rectangle { Width = 10, Height = 2, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(10, 2, 5, 2), Style = style });
					sp.Children.Add(new TextBlock() { Text = dataValue });
					// Counts before adding place items in a 2×2 layout: 0 → row 0 col 0, 1 → row 0
					// col 1, 2 → row 1 col 0, 3 → row 1 col 1.
					Grid.SetRow(sp, _panel.Children.Count > 1 ? 1 : 0);
					Grid.SetColumn(sp, _panel.Children.Count % 2);
					_panel.Children.Add(sp);
				}
			}
		}

		private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Shared callback for the properties registered with it; every change triggers a full
			// rebuild.
			LuminousCharacteristicViewer viewer = d as LuminousCharacteristicViewer;
			viewer.Setup();
		}

		private static LuminousCharacteristic.CPlane GetPlane(LuminousCharacteristic characteristic, double angle)
		{
			// Planes match by angle within 1e-6 radians, so a C270 plane must be stored at −PI/2;
			// a missing plane returns null and AddCharacteristicValues then draws nothing.
			return characteristic.LuminousIntensities.FirstOrDefault(plane => System.Math.Abs(plane.Angle - angle) < 0.000001);
		}

		#endregion - Methods -
	}
}
