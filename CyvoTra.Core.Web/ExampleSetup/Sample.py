# Sample: solvent and temperature in kelvin.
ExpScope.AddParameter("sample.solvent", "CDCl3")
ExpScope.AddParameter("sample.temperature", 298)
