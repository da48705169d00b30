using System.ComponentModel;
namespace ComponentPro.Documents.FormatProviders {
	/// <summary>
	/// Represents the file format settings.
	/// </summary>
	[TypeConverter (typeof (c_ha))]
	public class FormatProviderSettings {

		private ReadingMode readingMode;

		/// <summary>
		/// Gets the default file reading settings.
		/// </summary>
		public static FormatProviderSettings ReadAllAtOnce {
			// Each access returns a new instance, so changing ReadingMode on one does not affect
			// later uses.
			get { return new FormatProviderSettings (ReadingMode.AllAtOnce); }
		}

		/// <summary>
		/// Gets the file reading settings that perform the file reading in the class <see cref="ReadingMode.OnDemand"/> mode.
		/// </summary>
		public static FormatProviderSettings ReadOnDemand {
			// Also a fresh instance on every access.
			get { return new FormatProviderSettings (ReadingMode.OnDemand); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormatProviderSettings"/> class with a specified reading mode.
		/// </summary>
		/// <param name="mode">A <see cref="ReadingMode"/> value representing reading mode.</param>
		public FormatProviderSettings (ReadingMode mode) {
			ReadingMode = mode;
		}

		/// <summary>
		/// Gets or sets a file reading mode.
		/// </summary>
		public ReadingMode ReadingMode {
			get { return readingMode; }
			set { readingMode = value; }
		}
	}
}
