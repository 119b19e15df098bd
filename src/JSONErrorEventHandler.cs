/*
 * Callback signature for JSON errors, carrying the sender, event arguments and message text.
 */
using System;

    public delegate void JSONErrorEventHandler(object sender, EventArgs eventArgs, string errorMessage);
