/*
 * Thin visual element set up as a size grip. The static constructor registers a state manager
 * factory for PropertyGridSizeGripElement, and ThemeEffectiveType reports that same type, so
 * themes and states made for it apply here.
 */
namespace ComponentPro.Windows.UI
{
	using System;

	internal class PropertyGridSizeGrip : LightVisualElement
	{
		static PropertyGridSizeGrip()
		{
			ItemStateManagerFactoryRegistry.AddStateManagerFactory(new Styles.ItemStateManagerFactory(), typeof(PropertyGridSizeGripElement));
		}

		protected override Type ThemeEffectiveType
		{
			get { return typeof(PropertyGridSizeGripElement); }
		}

		protected override void InitializeFields()
		{
			base.InitializeFields();

            this.StretchHorizontally = false;
            this.StretchVertically = true;
			this.NotifyParentOnMouseInput = true;
            this.MinSize = new System.Drawing.Size(10, 4);
            this.MaxSize = new System.Drawing.Size(0, 3);
			// The element is rotated by 270 degrees after stretching only vertically.
			this.AngleTransform = 270f;

			this.DrawFill = true;
			this.DrawBorder = true;
		}
	}
}
