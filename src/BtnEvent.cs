/*
 * Declares the delegate signature for button event handlers.
 */
using System;

public delegate void BtnEventHandle(object sender, EventArgs e);
