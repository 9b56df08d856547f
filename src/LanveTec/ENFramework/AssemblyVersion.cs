namespace LanveTec.ENFramework
{
	/// <summary>
	/// Defines the assembly version information for the given compilation.  Values are as follows:
	/// AssemblyCopyright - copyright notice of the assembly.
	/// AssemblyCompany - name of the company.
	/// AssemblyProduct - name of the product.
	/// AssemblyDescription - description of the compilation.
	/// AssemblyConfiguration - debug or release configuration.
	/// AssemblyTrademark - any trademarks that might pertain to this assembly or product.
	/// AssemblyCulture - culture locale.
	/// Version - Full version of the assembly.  String in the format "Major.Minor.Micro.Build".
	/// FileVersion - File version of the assembly.
	/// </summary>
	internal class AssemblyVersion
	{
		/// <summary>
		/// AssemblyCopyright.
		/// </summary>
		public const string AssemblyCopyright = "© Copyright 1998-2019 GalleVan Informatics, Inc.";

		/// <summary>
		/// AssemblyCompany.
		/// </summary>
		public const string AssemblyCompany = "GalleVan";

		/// <summary>
		/// AssemblyProduct.
		/// </summary>
		public const string AssemblyProduct = "E-Notebook";

		/// <summary>
		/// AssemblyDescription.
		/// </summary>
		public const string AssemblyDescription = "E-Notebook 18.1.1.0";

		/// <summary>
		/// AssemblyConfiguration.
		/// </summary>
		public const string AssemblyConfiguration = "";

		/// <summary>
		/// AssemblyTrademark.
		/// </summary>
		public const string AssemblyTrademark = "";

		/// <summary>
		/// AssemblyCulture.
		/// </summary>
		public const string AssemblyCulture = "";

		/// <summary>
		/// VersionShort.
		/// </summary>
		public const string VersionShort = "18.1";

		/// <summary>
		/// Version.
		/// </summary>
		public const string Version = "18.1.1.0";

		/// <summary>
		/// FileVersion.
		/// </summary>
		public const string FileVersion = "18.1.1.0073";
	}
}
