/*
 * Parses a dot-separated version string into integers when constructed, and exposes the first
 * three parts as Major, Minor and Build.
 */
using System;


namespace EvbeVia
{
	public class EvolutionVersionInfo
	{
		#region Private Fields

		private int[] _versionSegments;

		private readonly string _versionString;

		#endregion

		#region Public Properties

		public int Major => _versionSegments[0];

		public int Minor => _versionSegments[1];

		public int Build => _versionSegments[2];

		#endregion

		#region Public Methods

		public EvolutionVersionInfo(string versionString)
		{
			_versionString = versionString;
			SetVersion();
		}

		#endregion

		#region Private Methods

		private void SetVersion()
		{
			// Every part must be a whole number or Convert.ToInt32 throws. For example, "7.20.1"
			// gives Major 7, Minor 20 and Build 1, while "7.20" leaves Build throwing
			// IndexOutOfRangeException.
			var segments = _versionString.Split('.');
			_versionSegments = new int[segments.Length];

			for (int i = 0; i < segments.Length; i++)
				_versionSegments[i] = Convert.ToInt32(segments[i]);
		}
		#endregion
	}
}
