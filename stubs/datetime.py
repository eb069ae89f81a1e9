# Stand-in for the standard library's datetime module, which IronPython 3.4.2 does not serve: the built-in _datetime does the work.
from _datetime import *
