namespace ComponentPro.Windows.Localization
{
	/// <summary>
	/// The strings a control shows, by id. CurrentProvider is the one in use (a new T until another
	/// is set); a provider that does not know an id gives the id back.
	/// </summary>
	public abstract class LocalizationProvider<T> where T : LocalizationProvider<T>, new()
	{
		private static T currentProvider;

		public static T CurrentProvider
		{
			get
			{
				if (currentProvider == null)
					currentProvider = new T();
				return currentProvider;
			}
			set { currentProvider = value; }
		}

		public virtual string GetLocalizedString(string id)
		{
			return id;
		}
	}
}
