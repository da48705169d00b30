using System;
using System.Collections.Generic;

namespace ComponentPro.Windows.Styles
{
	/// <summary>Makes the visual states (mouse over, pressed ...) a theme styles an element type by.</summary>
	public class ItemStateManagerFactory
	{
	}
}

namespace ComponentPro.Windows
{
	/// <summary>The state manager factory of each element type, as the types register them.</summary>
	public static class ItemStateManagerFactoryRegistry
	{
		private static readonly Dictionary<Type, Styles.ItemStateManagerFactory> factories = new Dictionary<Type, Styles.ItemStateManagerFactory>();

		public static void AddStateManagerFactory(Styles.ItemStateManagerFactory factory, Type elementType)
		{
			factories[elementType] = factory;
		}
	}
}
