/*
 * Shows a script parameter as a tree node with a parameter icon and a context menu entry that
 * deletes it, paired with a properties class exposing its name, source and source name. Setting
 * Name signals a property change, which the node answers by copying the name into its text.
 */
namespace lanriZo.DataHawk.ScriptEditor.Nodes
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	using lanriZo.DataHawk.API.Model;
	using lanriZo.DataHawk.API.Script;

	public class ParameterNode : ParameterizedElementNode<ParameterElement, ParameterProperties>
	{
		MenuItem _removeParam;

		public ParameterNode(ScriptContext context, ParameterElement param, string text) : base(context, param, text)
        {
			// Both constructors share this setup so the icon and menu are present however the node
			// is built.
			Initialize();
        }

		/// <summary>
		/// The node's text starts as the parameter's name.
		/// </summary>
		public ParameterNode(ScriptContext context, ParameterElement param) : base(context, param, param.Name)
        {
			Initialize();
        }

		protected void Initialize()
		{
			ImageKey = "PARAMETER";
			SelectedImageKey = "PARAMETER";

			_removeParam = AddContextMenuItem("Remove Parameter");
			_removeParam.Click += RemoveParam_Click;
		}

		void RemoveParam_Click(object sender, EventArgs e)
		{
			// The parameter leaves the script model first, then the node leaves the tree, so the
			// two stay in step.
			Context.Script.Parameters.Remove(Object);
			Remove();
		}

		protected override void OnPropertyChanged()
		{
			Text = Object.Name;
		}
	}

	public class ParameterProperties : ParameterizedElementProperties<ParameterElement>
	{
		[Category("General")]
		[Description("Specifies the name of the parameter.")]
		public string Name
		{
			get { return Object.Name; }
			// Only Name signals a change, since the node's text shows nothing but the name.
			set { Object.Name = value; OnPropertyChanged(); }
		}

		[Category("General")]
		public SourceEnum Source
		{
			get { return Object.Source; }
			set { Object.Source = value; }
		}


		[Category("General")]
		public string SourceName
		{
			get { return Object.SourceName; }
			set { Object.SourceName = value; }
		}
	}
}
