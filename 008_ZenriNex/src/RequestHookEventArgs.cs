/*
 * Carries a request's filter tests and element type name as event data, with a Result field the
 * constructor leaves unset.
 */
using System;
using static ZenriNex.QuerySource;

namespace ZenriNex
{
	public class RequestHookEventArgs : EventArgs
	{
		public TestList FilterTests;
		public string ElementType;
		public IDataSourceSequence Result;

		public RequestHookEventArgs(TestList filter, string elemName)
		{
			FilterTests = filter;
			ElementType = elemName;
		}
	}
}
