using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Reflection;
using System.IO;
using CyvoTra.Utils;
using CyvoTra;
using CyvoTra.BrukerBugs;
using CyvoTra.ScriptingEngine;

namespace CyvoTra.Core
{
    /// <summary>
    /// SetupScope declares the first access level to the ruler class where setup is managed.
    /// This core class contains the parameter tree as formatted by Idea (xml formatting)
    /// and provide functions to modify it. This design allows to create security levels
    /// where some exposed functions only operate by changing this nContainer.
    /// </summary>
    /// Interface with documents
    public class SetupScope : IPythonExecutionScope
    {
        #region "generic reference"
        /// <summary>
        /// Root of the parameter tree; every param element is created in _namespace so
        /// GetParameterElement, which matches on _nParam, can find it.
        /// </summary>
        private readonly XElement _content; //data structure that represent the document where setup are saved
        private readonly XNamespace _namespace;
        private readonly XName _nParam;
        #endregion

        /// <summary>
        /// Construct a command to the processor setup scope using a file to serve as component
        /// </summary>
        /// <param name="commandName"></param>
        /// <param name="componentName"></param>
        public void BrukerFileCommand(string commandName, string componentName)
        {
            const string currentOperation = "BrukerFileCommand";

            #region command checking

            if (string.IsNullOrEmpty(commandName))
                throw new ParameterNullException("Bruker Command name is null or empty.", currentOperation);

            // Exactly one pattern must match; the patterns are unanchored, so a name like
            // "pulprog2" passes, and a name matching two patterns (for example one containing both
            // "spnam" and "script") is rejected.
            if (_fileParameterRegexArray.Where(x => Regex.Match(commandName, x).Success).Count() != 1)
                throw new ParameterException("Command name is invalid. Only cpdprg[1-10], pulprog, spnam[1-10], fq[1-4]list & script is supported.", commandName, currentOperation);
            #endregion

            #region component checking
            if (string.IsNullOrEmpty(componentName))
                throw new ParameterNullException("Component name is null or empty.", currentOperation);

            // Only letters, digits, '_', '-' and '.' are allowed, so the later split on '.' yields
            // at most the parts checked next.
            if (!Regex.Match(componentName, @"^[_\-a-zA-Z0-9\.]+$").Success)
                throw new ParameterException("Bad component name.", componentName, currentOperation);

            string[] nameBrk = componentName.Split(new char[] { '.' });
            if (nameBrk.Length == 0 || nameBrk.Length > 2)
                throw new ParameterException("Bad component name. It must be either single word component name or full component name 'components.<name>'.", componentName, currentOperation);

            string correctComponentName;
            // Both "x" and "components.x" resolve to "components.x"; any other two-part prefix
            // such as "other.x" is rejected.
            if (nameBrk.Length == 2 && nameBrk[0] == "components")
                correctComponentName = componentName;
            else if (nameBrk.Length == 1)
                correctComponentName = "components" + "." + componentName;
            else
                throw new ParameterException("Bad component name. It must be either single word component name or full component name 'components.<name>'.", componentName, currentOperation);
            #endregion

            //add setup node if not present
            XElement setupElem = GetParameterElement("setup");
            if (setupElem == null)
            {
                // The setup node is created lazily on the first command, so a scope that never got
                // a command has no setup node, which CreateScript reports as a malformed setup.
                _content.Add(new XElement(_namespace + "param", new XAttribute("name", "setup")));
                setupElem = GetParameterElement("setup");
            }

            //if the file component is specified, then this produce a cpdprg/pulprog/splam/list file
            //find the location of the file within the contents of this program setup
            setupElem.Add(new XElement(_namespace + "param",
                new XAttribute("name", commandName),
                new XAttribute("value", correctComponentName),
                new XAttribute("command", true),
                new XAttribute("file", true)
                ));
        }

        /// <summary>
        /// This function adds a bruker command to the xml model of the setup scope
        /// </summary>
        /// <param name="commandName">Command name, cannot be null or empty</param>
        /// <param name="parameterValue">can have any value; null is stored as an empty string</param>
        public void BrukerCommand(string commandName, string parameterValue)
        {
            const string currentOperation = "BrukerCommand";
            #region error checking
            if (string.IsNullOrEmpty(commandName))
                throw new ParameterNullException("Command name is null or empty.", currentOperation);
            if (parameterValue == null)
                parameterValue = string.Empty;
            #endregion
            //add setup node if not present
            XElement setupElem = GetParameterElement("setup");
            if (setupElem == null)
            {
                _content.Add(new XElement(_namespace + "param", new XAttribute("name", "setup")));
                setupElem = GetParameterElement("setup");
            }
            // Commands are appended, never replaced, so issuing the same command twice writes two
            // lines into the macro, in call order.
            setupElem.Add(new XElement(_namespace + "param",
                new XAttribute("name", commandName),
                new XAttribute("value", parameterValue),
                new XAttribute("command", true)
                ));
        }

        public void BrukerCommand(string commandName, double parameterValue)
        {
            BrukerCommand(commandName, parameterValue, 6);
        }
        public void BrukerCommand(string commandName, double parameterValue, int precision)
        {
            // Rounds before formatting, for example 3.14159265 at precision 6 becomes "3.141593";
            // the spectrometer reads a decimal point whatever the thread culture.
            BrukerCommand(commandName, Math.Round(parameterValue, precision).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// This function adds an arbitrary parameter to the xml model of
        /// the scope setup.
        /// </summary>
        /// <param name="parameterName">parameterName must be a sequence of name identifiers separated by '.'.
        /// Name identifiers must be alphanumerical, where the first character is not a digit<br/>
        /// ex. group1.group2.name and name <br/>
        /// is OK.<br/>
        /// </param>
        /// <param name="parameterValue">Parameter value associate with the parameter name.</param>
        public void AddParameter(string parameterName, string parameterValue)
        {
            const string currentOperation = "AddParameter";
            #region error checking
            // Checked before any node is created, so a rejected name leaves the tree unchanged; a
            // null name throws from Regex.Match rather than ParameterException.
            Match m = Regex.Match(parameterName, @"^[a-zA-Z_]\w*(\.[a-zA-Z_]\w*)*$");
            if (!m.Success)
                throw new ParameterException("Bad parameter name.", parameterName, currentOperation);
            #endregion

            string[] nameBreak = parameterName.Split(new char[] { '.' });

            XElement current = _content;

            //the prog starts reading the file name to set parameter
            //only use element that directly follow the principal setup root element
            for (int i1 = 0; i1 < nameBreak.Length; i1++)
            {
                // Matches any child element by its name attribute regardless of namespace, unlike
                // GetParameterElement, which only follows param elements.
                IEnumerable<XElement> rOnlyEl = current.Elements().Where(x => (x.Attribute("name") != null && x.Attribute("name").Value == nameBreak[i1]));
                //Proceed only if no parameter with the same name and the same parent is already added
                if (rOnlyEl.Count() == 0)
                {
                    XElement currentElement = new XElement(_nParam, new XAttribute("name", nameBreak[i1]));
                    current.Add(currentElement);
                    current = currentElement;
                }
                else
                {
                    // With duplicate names the first match wins, so an existing path is reused and
                    // only its value is overwritten.
                    current = rOnlyEl.First();
                    //In case you find a bruker command, you don't want to produce a hip of parameters, but you want to specify a simple command.
                    //No child parameter are allowed for it. 
                    if (current.Attribute("command") != null)
                        throw new ParameterException("Cannot add a child parameter to BrukerCommand.", parameterName, currentOperation);
                }
            }
            // Setting a value on an intermediate node keeps its children, so a group node can hold
            // both a value and children.
            current.SetAttributeValue("value", parameterValue);

        }

        public void AddParameter(string parameterName, double parameterValue)
        {
            AddParameter(parameterName, parameterValue.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The function will create a link between the source and target fields
        /// so that values provided to the source parameter are saved on the 
        /// target parameter. The target parameter need to exists before creating
        /// the parameter link.
        /// </summary>
        /// <param name="sourceField">The name of the source parameter.</param>
        /// <param name="targetField">The name of the target parameter.</param>
        /// <exception cref="ParameterNullException">Source or Target parameters are null or empty</exception>
        /// <exception cref="ParameterNotFoundException">The target parameter is not found</exception>
        /// <exception cref="ParameterException">The source parameter cannot be created. Please report this error.</exception>
        public void LinkFields(string sourceField, string targetField)
        {
            const string currentOperation = "LinkFields";

            #region error checking
            if (string.IsNullOrEmpty(sourceField))
                throw new ParameterNullException("Source parameter is null or empty.", currentOperation);
            if (string.IsNullOrEmpty(targetField))
                throw new ParameterNullException("Target parameter is null or empty.", currentOperation);
            #endregion

            //check the target field exists
            XElement targetElement = GetParameterElement(targetField);
            if (targetElement == null)
                throw new ParameterNotFoundException("Target parameter is not found.", targetField, currentOperation);

            //The target field's node exists, so
            //1 - add a the parameter for the source
            AddParameter(sourceField, targetField);

            //2 - copy the content of the source into the target
            //2.1 - remove the child nodes in order to operate in a manner
            //      analogous to setting an href
            //    The source is taken as AddParameter left it, not through an earlier link.
            XElement sourceElement = _content;
            foreach (string name in sourceField.Split('.'))
                sourceElement = sourceElement?.Elements().FirstOrDefault(x => x.Attribute("name") != null && x.Attribute("name").Value == name);
            if (sourceElement == null)
                throw new ParameterException("Cannot create a source parameter. Please report this error.", sourceField, currentOperation);
            // Children of an existing source are dropped, so after linking every lookup through
            // the source is redirected to the target.
            sourceElement.RemoveNodes();

            //2.2 - set the href of the source element, replacing an earlier link
            sourceElement.SetAttributeValue("href", targetField);
        }


        /// <summary>
        /// Returns an int if the text parses as Int32, else a double if it parses as Double, else
        /// the raw string, so "5" comes back as int 5 and "5.0" as a double; the parses use the
        /// invariant culture, as the numbers are stored.
        /// </summary>
        public Object GetValue(string parameterName)
        {
            const string currentOperation = "GetValue";

            #region error checking
            if (string.IsNullOrEmpty(parameterName))
                throw new ParameterNullException("Parameter name is null or empty.", currentOperation);
            #endregion
            string[] nameBreak = parameterName.Split(new char[] { '.' });
            if (nameBreak.Length < 1)
                throw new ParameterException("Bad parameter", parameterName, currentOperation);

            // Lookup follows href links, so a linked source returns the target's value.
            XElement element = GetParameterElement(parameterName);

            if (element == null)
                throw new ParameterException("Cannot find a parameter.", parameterName, currentOperation);

            string ret = null;
            if (element.Attribute("value") != null)
                ret = element.Attribute("value").Value;
            else
                throw new ParameterException("Parameter has no value defined.", parameterName, currentOperation);

            Int32 intValue;
            if (Int32.TryParse(ret, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
                return intValue;
            Double doubleValue;
            if (Double.TryParse(ret, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out doubleValue))
                return doubleValue;

            return ret;
        }

        public IPythonExecutionScope GetSecureScope()
        {
            return new SecuredSetupScope(this);
        }

        /// <summary>
        /// This function opens a secured setup scope for the pipeline overlord
        /// </summary>
        /// <param name="sss"></param>
        /// <returns></returns>
        public static SetupScope OpenSecuredSetupScope(SecuredSetupScope sss)
        {
            // Exposes the full scope behind a secured one; _setupScope is internal, so only
            // this assembly can unwrap it.
            return sss._setupScope;
        }
        
        /// <summary>
        /// This function adds an uxnmr component to xcpr. File name needs to be specified.<br/>
        /// filename must be a sequence of name identifiers separated by '.' and terminated
        /// by an extension string.
        /// Name identifiers must be alphanumerical with possibly separator '_' or '-' or '.'<br/>
        /// 
        /// </summary>
        /// <param name="uniqueName">unique name used to address the component within the python script</param>
        /// <param name="fileName">uxnmr file name</param>
        /// <param name="content">content that will be saved at enumerated folder with the name as specified</param>
        public void AddComponent(string uniqueName, string fileName, string content)
        {
            if (uniqueName == null)
                throw new ArgumentNullException("Component name cannot be null");
            if (fileName == null)
                throw new ArgumentNullException("Component filename cannot be null");
            if (content == null)
                throw new ArgumentNullException("Component content cannot be null");

            // A component becomes components.<name> with filename and content children;
            // BrukerFileCommand refers to it by that path, and CreateScript reads <path>.content.
            string node = "components." + uniqueName;

            //add a parameter value containing the name of components.<name>
            AddParameter(node, string.Empty);

            //add a node containing the file name where to save the content to buffer
            //namely components.<name>.filename
            string nodeFileName = node + ".filename";
            AddParameter(nodeFileName, fileName);

            //add the content into a node that is saved into buffer (like .udx structures)
            //namely components.<name>.content
            string nodeContent = node + ".content";
            AddParameter(nodeContent, content);
        }


        /// <summary>
        /// Requires spectrometer.software.homedir and spectrometer.software.os; GetValue throws
        /// ParameterException if either is missing.
        /// </summary>
        public string CreateScript(string scriptName, string userName)
        {
            string homeDir = (String)GetValue("spectrometer.software.homedir");
            // Two backslash characters are produced because the path is emitted inside a Python
            // string literal.
            string fileSepPath = ((string)GetValue("spectrometer.software.os")).ToLower().Contains("windows") ? @"\\" : @"/";
            OSType OS = ((string)GetValue("spectrometer.software.os")).ToLower().Contains("windows") ? OSType.Windows : OSType.Unix;

            //this string manage newlines based on the OS
            string newLine = String.Empty;
            switch (OS)
            {
                case OSType.Windows:
                    newLine = "\r\n";
                    break;
                case OSType.Unix:
                    newLine = "\n";
                    break;
                case OSType.Mac:
                    newLine = "\r";
                    break;
                default:
                    newLine = "\n";
                    break;
            }

            //the random string used for the macro name and file to be saved on the spectrometer
            string randomName = Miscellaneous.GetUniqueFileName(userName);

            StringBuilder scriptText = new StringBuilder();

            Assembly assembly = Assembly.GetExecutingAssembly();
            using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream("CyvoTra.Core.ScriptTemplate.py")))
                scriptText.Append(reader.ReadToEnd());

            //replace the file name
            scriptText.Replace("##SCRIPTNAME##", scriptName + ".py");


            //format a the file definition line

            //this will contains the file list with data and location
            StringBuilder fileDefInit = new StringBuilder();

            string format = "\t\tself.fileList.append(File(\"{0}\", \"\"\"{1}\"\"\", \"\"\"{2}\"\"\"))\n";

            //find all the components (files) specified by the user, where it belongs and what it contains
            //site setups
            IEnumerable<XElement> setupContents = null;
            try
            {
                setupContents = GetParameterElement("setup").Descendants();
            }
            catch (Exception x)
            {
                //throw the approapriate exception
                throw new ParameterException("The bruker setup is not formed. Use BrukerCommand and BrukerFileCommand to form bruker macro.", x);
            }


            //this stringBuilder contains all the definitions of bruker command and relative setups
            StringBuilder userParSetup = new StringBuilder();

            //write an xcpr command only if it has been specified
            //the script cannot determine xcpr handle since the pipeline overlord should be
            //used to set it up in case passed to the script
            try
            {
                // xcpr is optional: it is written first when present, and a missing value is
                // ignored by catching ParameterException.
                string xcpr = Convert.ToString(GetValue("setup.xcpr"), CultureInfo.InvariantCulture);
                userParSetup.AppendFormat("{0} {1}\n", "xcpr", xcpr);
            }
            catch (ParameterException)
            {
            }

            //Get the first part of the setup even if xcpr is not been specified
            IEnumerable<XElement> commands =
                setupContents
                .Where(com => com.Attribute("name") != null && com.Attribute("command") != null)
                .Where(com => com.Attribute("name").Value.ToLowerInvariant() != "xcpr" && com.Attribute("command").Value == "true");

            //store already used bruker file name to avoid writing the same file again
            Dictionary<String, fileEntry> fileBuffer = new Dictionary<String, fileEntry>();
            foreach (XElement component in commands)
            {
                if (String.IsNullOrEmpty(component.Attribute("name").Value))
                    throw new ArgumentException("Parameter name is null or empty.");

                string command = component.Attribute("name") != null ? component.Attribute("name").Value : String.Empty;
                string value = component.Attribute("value") != null ? component.Attribute("value").Value : String.Empty;
                bool isCommand = component.Attribute("command") != null ? (component.Attribute("command").Value == "true") : false;
                bool isFile = component.Attribute("file") != null ? (component.Attribute("file").Value == "true") : false;

                //if the component is specified as -file-, so the user want to 
                //store the attribute value to a file specified by the content 
                //and to call a command using as parameter the file name rather
                //than the file content.
                if (isFile)
                {
                    fileEntry fileStruct = new fileEntry();

                    //find the location of the file within the contents of this program setup
                    string fileN = value.Split('.').Last() + randomName;
                    if (command.Contains("cpdprg"))
                    {
                        fileN = FixBrukerBug.FixCPDPRGFilenameLength(fileN);
                        // A directory override that is not set reads as null, so the folder under
                        // the home directory is used.
                        fileStruct.Directory = (String)GetParameterElement("spectrometer.software.homedir.cpdprg")?.Attribute("value");
                        if (fileStruct.Directory == null)
                            fileStruct.Directory = homeDir + fileSepPath + "cpd" + fileSepPath;
                    }
                    else if (command.Contains("pulprog"))
                    {
                        fileStruct.Directory = (String)GetParameterElement("spectrometer.software.homedir.pulprog")?.Attribute("value");
                        if (fileStruct.Directory == null)
                            fileStruct.Directory = homeDir + fileSepPath + "pp" + fileSepPath;
                    }
                    else if (command.Contains("spnam"))
                    {
                        fileStruct.Directory = (String)GetParameterElement("spectrometer.software.homedir.spnam")?.Attribute("value");
                        if (fileStruct.Directory == null)
                            fileStruct.Directory = homeDir + fileSepPath + "wave" + fileSepPath;
                    }
                    else if (Regex.Match(command, @"fq[1-4]list").Success)
                    {
                        fileStruct.Directory = (String)GetParameterElement("spectrometer.software.homedir.fq1list")?.Attribute("value");
                        if (fileStruct.Directory == null)
                            fileStruct.Directory = homeDir + fileSepPath + "f1" + fileSepPath;
                    }
                    else if (Regex.Match(command, @"script").Success)
                    {
                        fileStruct.Directory = (String)GetParameterElement("spectrometer.software.homedir.scripts")?.Attribute("value");
                        if (fileStruct.Directory == null)
                            fileStruct.Directory = homeDir + fileSepPath + "scripts" + fileSepPath;
                    }

                    fileStruct.Content = (String)GetValue(value + ".content");
                    fileStruct.FileName = fileN;

                    try
                    {
                        // The first entry for a file name wins; repeated references to the same
                        // component produce one file but still get a macro line each.
                        fileBuffer.Add(fileStruct.FileName, fileStruct);
                    }
                    //This exception can be just ignored because we want to avoid writing the same file again
                    catch (ArgumentException) { };

                    //there should be no macro pointing to a file within the scripts folder
                    if (Regex.Match(command, "script").Success)
                        continue;
                    value = fileN;
                }
                //a bruker file should be saved using something in the format
                //setup -> parName ZGOPTNS -> fileName -> file -> (pulprog, spnam, cpdprg)
                userParSetup.AppendFormat("{0} {1}\n", command, value);
            }

            //find all files with names to be produced on the spectrometer
            //components -> Content -> to be written into specified files.
            string componentsDir = (string)GetParameterElement("spectrometer.software.homedir.macro")?.Attribute("value");
            if (componentsDir == null)
                componentsDir = homeDir + fileSepPath + "mac" + fileSepPath;

            // The macro itself is always the first file in the list; its lines use '\n' and are
            // converted to the target newline here.
            fileDefInit.AppendFormat(format, scriptName + randomName + ".mac", componentsDir, userParSetup.ToString().Replace("\n", newLine));
            foreach (fileEntry file in fileBuffer.Values)
            {
                fileDefInit.AppendFormat(format, file.FileName, file.Directory, file.Content);
            }

            scriptText.Replace("#__FILELIST__#", fileDefInit.ToString());

            //finally normalize script content the user can have entered
            string mem = "##__NEWLINE__##";
            // Every CR LF, LF or lone CR is first turned into a marker so that all three end up as
            // the single target newline without being doubled.
            scriptText.Replace("\r\n", mem); scriptText.Replace("\n", mem); scriptText.Replace("\r", mem);
            scriptText.Replace(mem, newLine);


            return scriptText.ToString();
        }



        public void LoadParameterSet(string sourceSet)
        {
            string[] separator = new string[]{"\n"};
            // Only "key=value" lines with exactly one '=' and both sides non-empty after trimming
            // are applied; other lines are skipped silently.
            foreach (string pSetting in sourceSet.Split(separator, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] keyVal = pSetting.Split(new char[] { '=' });
                if (keyVal.Length == 2)
                {
                    string key = keyVal[0].Trim();
                    string val = keyVal[1].Trim();
                    if (key.Length != 0 && val.Length != 0)
                        AddParameter(key, val);
                }
            }
        }

        /// <summary>
        /// Returns null rather than throwing when a path segment is missing; only the empty string
        /// and links that lead back to a link being followed throw. followed holds the elements
        /// whose href is being resolved.
        /// </summary>
        private XElement GetParameterElement(string parName, List<XElement> followed = null)
        {
            const string currentOperation = "GetParameterElement";

            XElement oldEntry = _content;
            //this parameters does not exists -- parName equals to ""
            if (parName == string.Empty)
                throw new ParameterException("Parameter is empty string. Please report this problem.", null, currentOperation);

            string[] parBreak = parName.Split(new char[] { '.' });
            if (parBreak.Length < 1)
                throw new ParameterException("Bad parameter. Please report this problem", parName, currentOperation);

            //this cycle is necessary because xpath cannot seek recursively through hrefs
            IEnumerable<XElement> newEntry;
            foreach (string iterName in parBreak)
            {
                newEntry = oldEntry.Elements(_nParam).Where(x => (x.Attribute("name") != null && x.Attribute("name").Value == iterName));
                //elements not found - return null
                if (newEntry.Count() == 0)
                    return null;
                //element found - save the old entry for the next iteration
                oldEntry = newEntry.First();

                if (oldEntry.Attribute("href") != null)
                {
                    //elements are hrefs of one another
                    followed = followed ?? new List<XElement>();
                    if (followed.Contains(oldEntry))
                        throw new ParameterException("Parameter links form a loop.", parName, currentOperation);
                    oldEntry = GetParameterElement(oldEntry.Attribute("href").Value, new List<XElement>(followed) { oldEntry });
                    if (oldEntry == null)
                        return null;
                }
            }
            return oldEntry;
        }

        public override string ToString()
        {
            return _content.ToString();
        }

        public string ToString(string elementName)
        {
            XElement e = GetParameterElement(elementName);
            if (e == null)
                return String.Format("{0} not found.", elementName);
            else
                return e.ToString();
        }

        /// implementation of the class in case educated subclass
        public SetupScope(string rootName) : this(rootName, @"http://www.xmlns.example/") { }
        public SetupScope(string rootName, string documentNamespace)
        {
            //the XLINQ namespace is important in order to select nodes
            _namespace = documentNamespace;
            _nParam = _namespace + "param";

            // The namespace must be set before _nParam and the root are built from it.
            _content = new XElement(_namespace + rootName);
        }

        /// <summary>
        /// Substring patterns with no anchors; the fq lists are numbered 1 to 4, as CreateScript
        /// places them.
        /// </summary>
        private readonly string[] _fileParameterRegexArray = new string[] { @"pulprog", @"spnam", @"cpdprg", @"fq[1-4]list", @"script" };

        private struct fileEntry
        {
            public string FileName;
            public string Content;
            public string Directory;
        }
    }


    /// <summary>
    /// SecuredSetupScope is a restricted object that interface the SetupScope. 
    /// It restrict the scope setup functionalities to those strictly necessary
    /// to add file-based commands and save combinations of the software-hardware versions.
    /// </summary>
    public class SecuredSetupScope : IPythonExecutionScope
    {
        //parent insecure SetupScope. Information given to the secured scope are first
        //processed by the insecure counterpart.
        internal SetupScope _setupScope;
        /// <summary>
        /// The restricted view forwards only the builder and read calls; CreateScript, AddComponent
        /// and LoadParameterSet are not reachable through it.
        /// </summary>
        public SecuredSetupScope(SetupScope insecureSetupScope)
        {
            _setupScope = insecureSetupScope;
        }

        public void BrukerFileCommand(string commandName, string componentName)
        {
            _setupScope.BrukerFileCommand(commandName, componentName);
        }

        public void BrukerCommand(string commandName, string parameterValue)
        {
            _setupScope.BrukerCommand(commandName, parameterValue);
        }

        public void BrukerCommand(string commandName, double parameterValue)
        {
            _setupScope.BrukerCommand(commandName, parameterValue);
        }

        public void BrukerCommand(string commandName, double parameterValue, int precision)
        {
            _setupScope.BrukerCommand(commandName, parameterValue, precision);
        }

        public void AddParameter(string parameterName, string parameterValue)
        {
            _setupScope.AddParameter(parameterName, parameterValue);
        }

        public void AddParameter(string parameterName, double parameterValue)
        {
            _setupScope.AddParameter(parameterName, parameterValue);
        }

        public void LinkFields(string sourceField, string targetField)
        {
            _setupScope.LinkFields(sourceField, targetField);
        }

        public object GetValue(string parameterName)
        {
            return _setupScope.GetValue(parameterName);
        }
    }


    public class PythonScopeFunctions
    {
        public static string Channels(string pulseProgram)
        {
            return pulseProgram;
        }
    }
}
