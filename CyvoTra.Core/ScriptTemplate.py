# ##SCRIPTNAME##
# Writes the experiment files on the spectrometer: the macro first, then each component file.

class File:
	def __init__(self, name, directory, content):
		self.name = name
		self.directory = directory
		self.content = content

	def write(self):
		f = open(self.directory + self.name, "w")
		f.write(self.content)
		f.close()

class ExperimentFiles:
	def __init__(self):
		self.fileList = []
#__FILELIST__#

	def write(self):
		for f in self.fileList:
			f.write()

ExperimentFiles().write()
