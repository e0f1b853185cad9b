namespace com.ralsabex.common {

	/// <summary>
	/// Logarithmic is 0, so an unset field of this type means logarithmic.
	/// </summary>
	public enum VolumeRollOff
	{
			/// < Decrease the volume logarithmically.
		Logarithmic,
			/// < Decrease the volume linearly.
		Linear,
		Custom
	}
}
