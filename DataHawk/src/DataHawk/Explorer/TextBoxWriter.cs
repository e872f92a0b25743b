/*
 * Sends log messages to a WinForms text box. The typed Publish overloads add an ERROR or WARNING
 * prefix, then pass the text to the private Publish, which appends it as a new line and scrolls to
 * the end.
 */
using System.Text;
using System.Windows.Forms;
using lanriZo.DataHawk.API.Core;
using System.IO;

namespace DataHawk.Explorer
{
	public class TextBoxWriter : TextWriter, IMessageLogger
	{
		#region Classes

		public class LoggerConfig
		{
			public string FileName { get; set; }
		}
	
		#endregion


		#region Fields

		LoggerConfig _config;

		TextBox _textBox;
	
		#endregion


		#region Constructors

		public TextBoxWriter( TextBox textBox )
		{
			_textBox = textBox;
			// This initial text replaces any existing content and becomes the first line, since
			// each later message is added after a line break.
			_textBox.Text = "Starting logger...";
		}

		#endregion


		#region TextWriter Implementation

		public override Encoding Encoding
		{
			get { return Encoding.Unicode; }
		}

		private void Publish( string message )
		{
			_textBox.Text += "\r\n" + message;
			// Putting the caret at the end with an empty selection lets ScrollToCaret bring the
			// newest line into view.
			_textBox.SelectionStart = _textBox.Text.Length;
			_textBox.SelectionLength = 0;
			_textBox.ScrollToCaret();
		}

		#endregion


		#region IMessageLogger Implementation

		public object Configuration 
		{ 
			get { return _config; }
		}

		public void Publish( MessageTypeEnum messageType, string message )
		{
			string formatString = "{0}";
			switch( messageType )
			{
				case MessageTypeEnum.Info:
					formatString = "{0}";
					break;

				case MessageTypeEnum.Error:
					// For example, Error with "disk full" gives "ERROR: disk full"; Info and other
					// types leave the message unchanged.
					formatString = "ERROR: {0}";
					break;

				case MessageTypeEnum.Warning:
					formatString = "WARNING: {0}";
					break;

				default:
					formatString = "{0}";
					break;
			}

			Publish( string.Format( formatString, message ) );
		}

		public void Publish( MessageTypeEnum messageType, string format, params object[] arg )
		{
			// The arguments are formatted first; the type prefix is then added by the overload
			// above.
			this.Publish( messageType, string.Format( format, arg ) );
		}
	
		#endregion
	}
}
