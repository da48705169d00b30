/*
 * An empty action base and a go-to action whose destination only this assembly can set.
 */
using System;
using ComponentPro.Documents.Navigation;

namespace ComponentPro.Documents.Actions
{
	public class Action
	{
	}
	public class GoToAction : Action
	{
		private Destination destination;

		public Destination Destination
		{
			get
			{
				return destination;
			}
			internal set
			{
				destination = value;
			}
		}
	}
}
