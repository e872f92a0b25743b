/*
 * Tree node whose settings UI is a PropertyPage that it creates itself, with the object shown in
 * the page exposed to subclasses through Properties.
 */
using System;

namespace DataHawk.Explorer.AppSettings.TreeNodes
{
	public abstract class PropertyPageTreeNode : UIConfigTreeNode
	{
		public PropertyPageTreeNode()
		{
			_pageControl = new PropertyPage();
		}

		private PropertyPage _pageControl;

		public sealed override System.Windows.Forms.UserControl ConfigurationControl
		{
			get { return _pageControl; }
		}

		protected object Properties
		{
			get { return _pageControl.Properties; }
			set
			{
				// Cloneable values are copied, so the page edits a separate instance.
				ICloneable cloneable = value as ICloneable;
				if ( cloneable != null )
					_pageControl.Properties = cloneable.Clone();
				else
					_pageControl.Properties = value;
			}
		}
	}
}
