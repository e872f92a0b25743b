/*
 * Declares the handler signature for form state change notifications.
 */
using System;

namespace DataHawk.Explorer
{
	public delegate void FormStateChangedEventHandler( object sender, EventArgs e );
}
