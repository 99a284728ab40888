/*
 * An empty class: no fields, and its constructor does nothing.
 */
using System;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.Core.Math.Trees;

public class AqTreeHelper
{
	public AqTreeHelper()
	{
	}
}
