# Setup: a one-pulse proton experiment on the pulse program zg30.
ExpScope.BrukerCommand("rpar", "PROTON all")
ExpScope.BrukerCommand("solvent", ExpScope.GetValue("sample.solvent"))
ExpScope.BrukerCommand("te", ExpScope.GetValue("sample.temperature"))
ExpScope.BrukerFileCommand("pulprog", "zg30")
ExpScope.BrukerCommand("p1", ExpScope.GetValue("spectrometer.probe.p1"), 2)
ExpScope.BrukerCommand("ns", 16)
ExpScope.BrukerCommand("zg", "")
