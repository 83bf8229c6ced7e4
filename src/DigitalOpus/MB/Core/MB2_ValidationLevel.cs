/// <summary>
/// Defines the level of validation to be performed.
/// </summary>
namespace DigitalOpus.MB.Core{
	/// <summary>
	/// Ordered from least to most checking. Reordering changes the stored values of saved settings.
	/// </summary>
	public enum MB2_ValidationLevel {
		/// <summary>No verification will be performed. Combining meshes may result in a crash if there is an error</summary>
		none,

		/// <summary>Crashes due to bad validation are less likely but are still possible.</summary>
		quick,

		/// <summary>
        /// This level of validation will check for problems before combining and will prevent meshes that 
        /// will cause crashes with a fatal error. This is recommended for a final build.
        /// </summary>
        robust,
	}
}
