/*
 * Converts a CARA export, given as an XML string of root objects with named fields, into database
 * records. Each macro becomes a Setup whose Lua body is rewritten as a Python script, and each
 * pulse program, CPD, wave shape or script it refers to becomes a Component linked to it through a
 * NamedComponent. The constructor must run first: it loads a Lua-to-Python variable map from a
 * text file and creates the LogBook that every step writes to and that the caller receives.
 * ImportFromXML picks the macros and calls ConvertFromLuaToPython on each body, which uses
 * ProcessLeftSide, ProcessRightSide and VariableLookup per assignment line and reports component
 * references back. Components are cached by name for the whole import, so one referenced by
 * several macros is stored once and shared, and each macro is saved separately before its wiki
 * page is created.
 */
using CyvoTra.Core;
using CyvoTra.Core.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace CyvoTra.Core.Web.AdminTools
{
    /// <summary>
    /// A helper class for importing data from CARA data setup/doc lua files.
    /// </summary>
    public class ImportFromLua
    {
        /// <summary>
        /// struct for storing log messages.
        /// </summary>
        public struct LogMessage
        {
            /// <summary>
            /// Message to be logged.
            /// </summary>
            public string Msg { get; set; }
            /// <summary>
            /// Dataset number of the msg creator.
            /// </summary>
            public int Number { get; set; }
        }

        /// <summary>
        /// Shared with the caller through the constructor's out parameter; every method writes to
        /// it, and ImportFromXML and ConvertFromLuaToPython raise and lower its DefaultLevel around
        /// nested steps.
        /// </summary>
        LogBook<LogMessage> Log;
        /// <summary>
        /// Maps Lua variable names (left of '=') to Python names (right of '='); filled once by the
        /// constructor and read only by VariableLookup.
        /// </summary>
        private Dictionary<string, string> VarTransforms;

        /// <summary>
        /// Ctor for ImportFromLua.
        /// </summary>
        /// <param name="folder">Path to lua files.</param>
        /// <param name="log">outbutted logbook.</param>
        public ImportFromLua(string folder, out LogBook<LogMessage> log)
        {
            // The field and the out parameter hold the same LogBook, so the caller sees every
            // later entry. Number -1 marks messages not tied to a dataset, while dataset messages
            // carry a 1-based macro index.
            Log = log = new LogBook<LogMessage>();
            LogMessage logmsg = new LogMessage() { Msg = "LogBook created.", Number = -1 };
            log.AddEntry(logmsg, LogBookEntryType.Debug);

            VarTransforms = new Dictionary<string, string>();

            // The file name is appended directly, so folder must end with a path separator;
            // ReadAllLines throws if the file is absent.
            string txt = folder + "LuaToPythonVarTransformation.txt";
            string[] lines = System.IO.File.ReadAllLines(txt);

            foreach (string line in lines)
            {
                if (String.IsNullOrEmpty(line))
                    continue;

                // Regex.Match is unanchored and takes the leftmost match. A line starting with
                // "//" matches the first alternative with empty groups and is skipped below. "a =
                // b" gives "a" and "b" after trimming, and because group 1 is greedy, "a=b=c"
                // splits at the last '=' into "a=b" and "c". Lines with neither "//" nor '=' fail
                // and are logged.
                Match match = Regex.Match(line, "(?://[.\\s]*)|(.+)=(.+)");
                if (!match.Success)
                {
                    logmsg.Msg = String.Format("Reading Transformation data failed: {0}.", line);
                    logmsg.Number = -1;
                    log.AddEntry(logmsg, LogBookEntryType.Error);
                    continue;
                }

                string luaName = match.Groups[1].Value.Trim();
                string pythonName = match.Groups[2].Value.Trim();

                // Empty names are ignored, and for a duplicate Lua name the first entry in the
                // file wins.
                if (!String.IsNullOrEmpty(luaName) &&
                    !String.IsNullOrEmpty(pythonName) &&
                    !VarTransforms.ContainsKey(luaName))
                {
                    VarTransforms.Add(luaName, pythonName);
                }
            }
        }

        /// <summary>
        /// Put all content from masterContent to database.
        /// </summary>
        /// <param name="masterContent"></param>
        /// <param name="username"></param>
        public void ImportFromXML(string masterContent, string username)
        {
            // Resets the level so nesting starts from zero on each import run.
            Log.DefaultLevel = 0;

            // LogMessage is a struct, so each AddEntry receives a copy and reusing CurrentMsg does
            // not alter entries already logged.
            LogMessage CurrentMsg = new LogMessage() { Msg = "Begining Import From XML.", Number = -1 };
            Log.AddEntry(CurrentMsg, LogBookEntryType.Database);

            List<XElement> rootObjects = null;
            XElement root = XElement.Parse(masterContent);
            if (root.HasElements)
            {
                // get all root level doc elements.
                rootObjects = root.Elements().ToList();

                CurrentMsg.Msg = String.Format("{0} objects is found in masterContent.", rootObjects.Count);
                CurrentMsg.Number = -1;
                Log.AddEntry(CurrentMsg, LogBookEntryType.Information);
            }
            else
            {
                CurrentMsg.Msg = "masterContent does not have any objects.";
                CurrentMsg.Number = -1;
                Log.AddEntry(CurrentMsg, LogBookEntryType.Error);
                return;
            }

            // populate macro list.
            List<XElement> macros = null;
            // Keeps root objects with a "Type" field of value "Macro", groups them by their "Macro
            // Name" value and takes the last of each group, so when two macros share a name the
            // later one in document order is imported.
            var q = from m in rootObjects
                    from x in m.Elements()
                    where x.Attribute("name") != null && x.Attribute("name").Value == "Type"
                        && x.Value == "Macro"
                    from y in m.Elements()
                    where y.Attribute("name") != null && y.Attribute("name").Value == "Macro Name"
                    let mn = y.Value
                    group m by mn into groups
                    select groups.LastOrDefault();

            macros = q.ToList();

            CurrentMsg.Msg = String.Format("{0} macro objects identified.", macros.Count);            
            CurrentMsg.Msg += System.Environment.NewLine;
            CurrentMsg.Number = -1;

            // Builds one multi-line log entry listing the macros numbered from 1; Single() throws
            // if a macro has more than one "Macro Name" field.
            for (int i = 0; i < macros.Count; i++)
            {
                string name = (from so in macros[i].Elements()
                               where so.Attribute("name") != null
                                   && so.Attribute("name").Value == "Macro Name"
                               select so.Value).Single();

                CurrentMsg.Msg += String.Format("   {0}: {1}.", i + 1, name);
                CurrentMsg.Msg += System.Environment.NewLine;
            }

            Log.AddEntry(CurrentMsg, LogBookEntryType.Information);

            // cache all created components.
            Dictionary<string, Component> Components = new Dictionary<string, Component>();

            // entity framework context.
            using (CyvoTradbContainer CONTEXT = new CyvoTradbContainer())
            {
                // get user with authority to modify and add to idea database.
                User user = UserDataManager.GetUser("luaimporter");                
                // Attaching puts the user under this context's tracking, so the Authorships added
                // below are saved with each SaveChanges.
                CONTEXT.Attach(user);

                CurrentMsg.Number = -1;
                CurrentMsg.Msg = "Traversing through all Macro objects.";
                Log.AddEntry(CurrentMsg, LogBookEntryType.Database);
                // Entries for each macro are logged one level deeper.
                Log.DefaultLevel++;

                for (int iObj = 0; iObj < macros.Count; iObj++)
                {
                    // current object to be imported from LUA.
                    XElement macroObject = macros[iObj];

                    // get the body of the setup file.
                    // Body, Macro Name, Memo, Type (CARA) and Dimension must each appear exactly
                    // once in a macro object, otherwise Single() throws and the import stops.
                    string body = (from x in macroObject.Elements()
                                   where x.Attribute("name") != null
                                       && x.Attribute("name").Value == "Body"
                                   select x.Value).Single();
                    
                    // create Setup object.
                    Setup setupObject = new Setup();
                    // A new public, non-draft Setup at version 0 whose FirstVersion and Template
                    // refer to itself, so it heads its own version chain.
                    setupObject.Id = Guid.NewGuid();
                    setupObject.IsPrivate=false;
                    setupObject.IsDraft=false;
                    setupObject.Datetime=DateTime.Now;
                    setupObject.FirstVersion=setupObject;
                    setupObject.Template=setupObject;
                    setupObject.VersionNumber=0;
                    setupObject.VersionInfo="Imported from CARA database";
                    setupObject.Name = (from so in macroObject.Elements()
                                        where so.Attribute("name") != null
                                            && so.Attribute("name").Value == "Macro Name"
                                        select so.Value).Single();

                    // Check size and shorten if needed.
                    if (setupObject.Name.Length > Sanitar.Name.MaxLength)
                        setupObject.Name = setupObject.Name.Substring(0, 49);
                    
                    setupObject.Info = (from so in macroObject.Elements()
                                        where so.Attribute("name") != null
                                            && so.Attribute("name").Value == "Memo"
                                        select so.Value).Single();
                    
                    setupObject.Type = (from so in macroObject.Elements()
                                        where so.Attribute("name") != null
                                            && so.Attribute("name").Value == "Type (CARA)"
                                        select so.Value).Single();

                    // put into object before parsing - order is important!
                    setupObject.Dimentionality = DimentionalityExtensions.Parse( (from so in macroObject.Elements()
                                                                                  where so.Attribute("name") != null
                                                                                      && so.Attribute("name").Value == "Dimension"
                                                                                  select so.Value).Single());

                    List<ComponentItem> relatedComponents;
                    // Returns the Python script and, through the out list, one ComponentItem per
                    // distinct component name found in the body; iObj is passed so log entries
                    // carry the 1-based dataset number.
                    setupObject.Script = ConvertFromLuaToPython(body, out relatedComponents, iObj);
                    
                    CONTEXT.AddToBaseObjects(setupObject);

                    CurrentMsg.Msg = String.Format("({0}/{1}) {2} added to ObjectContent. {3} components identified."
                        , iObj + 1, macros.Count, setupObject.Name, relatedComponents.Count);
                    CurrentMsg.Number = iObj + 1;
                    Log.AddEntry(CurrentMsg, LogBookEntryType.Information);

                    // Raised for the per-component entries and lowered again after the loop.
                    Log.DefaultLevel++;
                    foreach (ComponentItem rCI in relatedComponents)
                    {
                        Component NewComponent = null;
                        // The Components cache spans all macros, so a component referenced by
                        // several setups is created once and then reused; a NamedComponent link is
                        // still added below for every reference.
                        if (Components.ContainsKey(rCI.Name))
                        {
                            NewComponent = Components[rCI.Name];
                            CurrentMsg.Msg = String.Format("{0} component is already added to the objectcontent.", rCI.Name);
                            CurrentMsg.Number = iObj + 1;
                            Log.AddEntry(CurrentMsg, LogBookEntryType.Information);
                        }
                        else
                        {
                            // find component definition in the doc file.
                            XElement componentDefinition = null;
                            try
                            {

                                // Any root object, macros included, that has a "Body" field and
                                // some field whose value equals the component name qualifies; the
                                // last in document order is taken, and no match yields null.
                                var m = from h in rootObjects
                                        from x in h.Elements()
                                        where x.Attributes().Any(a => a.Name == "name" && a.Value == "Body")
                                        from y in h.Elements()
                                        where y.Value == rCI.Name
                                        select h;
                                componentDefinition = m.LastOrDefault();
                            }
                            catch (Exception ex)
                            {
                                // After an exception componentDefinition stays null, so the
                                // reference is also logged as not found and skipped.
                                CurrentMsg.Msg = String.Format("{0} component EXCEPTION thrown ({1}).", rCI.Name,ex.Message);
                                CurrentMsg.Number = iObj + 1;
                                Log.AddEntry(CurrentMsg, LogBookEntryType.Error);                            
                            }

                            if (componentDefinition == null)
                            {
                                CurrentMsg.Msg = String.Format("{0} component is not found.", rCI.Name);
                                CurrentMsg.Number = iObj + 1;
                                Log.AddEntry(CurrentMsg, LogBookEntryType.Error);
                                // Skipping leaves this setup without a NamedComponent for the
                                // reference and caches nothing, so a later macro naming the same
                                // component searches again.
                                continue;
                            }

                            // ConvertFromLuaToPython only produces these four types, since its
                            // regex can match only pulprog, cpdprg, spnam or script.
                            switch (rCI.Type)
                            {
                                case ComponentType.PulseProgram:
                                    NewComponent = new Pulseprogram();
                                    NewComponent.Content =
                                        (from x in componentDefinition.Elements()
                                         where x.Attribute("name") != null
                                             && x.Attribute("name").Value == "Body"
                                         select x.Value).Single();
                                    NewComponent.Script = "# Not applicable.";
                                    break;
                                case ComponentType.WaveShape:
                                    NewComponent = new Wave();
                                    NewComponent.Content =
                                        (from x in componentDefinition.Elements()
                                         where x.Attribute("name") != null
                                             && x.Attribute("name").Value == "Body"
                                         select x.Value).Single();
                                    // Wave shapes get a script registering a power factor keyed by
                                    // identifier: for name "Gauss.1000" the identifier is
                                    // "Gauss_1000" and the parameter
                                    // "components.Gauss_1000.factor" starts at 1.0.
                                    NewComponent.Script = "# Power level factor" + Environment.NewLine
                                        + String.Format("ExpScope.AddParameter(\"components.{0}.factor\", 1.0)",
                                            rCI.Identifier) + Environment.NewLine;
                                    break;
                                case ComponentType.CPD:
                                    NewComponent = new Cpd();
                                    NewComponent.Content =
                                        (from x in componentDefinition.Elements()
                                         where x.Attribute("name") != null
                                             && x.Attribute("name").Value == "Body"
                                         select x.Value).Single();
                                    NewComponent.Script = "# Not applicable.";
                                    break;
                                case ComponentType.Script:
                                    NewComponent = new Script();
                                    ( (Script)NewComponent ).Type = "Not Available";
                                    ( (Script)NewComponent ).IsIncludable = false;
                                    // For scripts the Body goes to Script and Content is empty,
                                    // which RemoveHeadSpacesInAllLines returns as an empty string.
                                    NewComponent.Script = (from x in componentDefinition.Elements()
                                                           where x.Attribute("name") != null
                                                               && x.Attribute("name").Value == "Body"
                                                           select x.Value).Single();
                                    NewComponent.Content = string.Empty;
                                    break;
                                case ComponentType.Setup:
                                default:
                                    break;
                            }

                            // Normalises indentation of the stored content, then sets the same
                            // version fields as for the setup.
                            NewComponent.Content = RemoveHeadSpacesInAllLines(NewComponent.Content);
                            NewComponent.Id = Guid.NewGuid();
                            NewComponent.Datetime = DateTime.Now;
                            NewComponent.IsPrivate = false;
                            NewComponent.IsDraft = false;
                            NewComponent.VersionNumber = 0;
                            NewComponent.VersionInfo = "Imported from CARA database";
                            NewComponent.FirstVersion = NewComponent;
                            NewComponent.Template = NewComponent;
                            NewComponent.Name = rCI.Name;
                            // SingleOrDefault lets Memo be missing, stored as "Not available", but
                            // still throws if the field appears twice.
                            string memo = (from field in componentDefinition.Elements()
                                           where field.Attribute("name") != null
                                               && field.Attribute("name").Value == "Memo"
                                           select field.Value).SingleOrDefault();
                            NewComponent.Info = memo == null ? "Not available" : memo;

                            // Cached under the name from the setup's reference, which is also the
                            // key checked above.
                            Components.Add(NewComponent.Name, NewComponent);
                            CurrentMsg.Number = iObj + 1;
                            CurrentMsg.Msg = String.Format("{0} component is NEW.", rCI.Name);
                            Log.AddEntry(CurrentMsg, LogBookEntryType.Information);
                            CONTEXT.AddToBaseObjects(NewComponent);
                            // Index 0 together with the user's Authorships records the import user
                            // as the component's author.
                            NumberedAuthor na = new NumberedAuthor();
                            na.Index = 0;
                            na.Id = Guid.NewGuid();
                            na.NMRObject = NewComponent;
                            CONTEXT.AddToNumberedAuthors(na);
                            user.Authorships.Add(na);
                        }

                        // Links setup and component under the identifier the script uses in its
                        // "components.<identifier>" strings.
                        NamedComponent nam = new NamedComponent();
                        nam.Component = NewComponent;
                        nam.Id = Guid.NewGuid();
                        nam.Identifier = rCI.Identifier;
                        CONTEXT.AddToNamedComponents(nam);
                        setupObject.NamedComponents.Add(nam);
                    }

                    Log.DefaultLevel--;


                    NumberedAuthor na2 = new NumberedAuthor();
                    na2.Index = 0;
                    na2.Id = Guid.NewGuid();
                    na2.NMRObject = setupObject;
                    CONTEXT.AddToNumberedAuthors(na2);
                    user.Authorships.Add(na2);


                    // Each macro is saved on its own, so if a later macro throws, earlier setups
                    // and components stay in the database.
                    CONTEXT.SaveChanges();

                    // wiki pages.
                    WikiPagesManager.CreateWikiPage(ComponentType.Setup, setupObject.Id, setupObject.Name);
                }

                // Component wiki pages are made only after every macro is saved; an exception in
                // the loop leaves the method before this point.
                foreach (var comp in Components.Values)
                {
                    WikiPagesManager.CreateWikiPage(comp.GetComponentType(), comp.Id, comp.Name);
                }
            }
        }

        /// <summary>
        /// Reads the Lua table between the first '{' and first '}' line by line, turns each "key =
        /// value" into an ExpScope command and gathers component references into relatedComponents,
        /// keyed by name.
        /// </summary>
        private string ConvertFromLuaToPython(string luaSetupContent, out List<ComponentItem> relatedComponents, int objNumber)
        {
            LogMessage logmsg;
            relatedComponents = new List<ComponentItem>();
            // collection of identified componentf from the setup file.
            Dictionary<string, ComponentItem> cItems = new Dictionary<string, ComponentItem>();

            // remove out the body.
            int iBodyStart = luaSetupContent.IndexOf( '{' );
            // The body ends at the first '}', so nested braces cut it short, and a missing '}'
            // makes the Substring length negative and throws. Without '{', IndexOf gives -1 and
            // the body starts at index 0.
            int iBodyEnd = luaSetupContent.IndexOf( '}' );
            string body = luaSetupContent.Substring( iBodyStart + 1, iBodyEnd - iBodyStart - 1 );
            // Splitting on '\r' and '\n' separately leaves an empty entry inside each CRLF, so
            // "a=1\r\nb=2" gives "a=1", "" and "b=2", and the output keeps a blank line there.
            string[] lines = body.Split( '\r', '\n' );

            // start process each line.
            StringBuilder sbHeader = new StringBuilder();
            // Every script starts with this prelude defining CalcPower, which ProcessRightSide
            // substitutes for Lua calc_power_set. It returns
            // 20*log10(refShapeConst*cPulse90/calib90pulse)+calibPower, so cPulse90 20,
            // refShapeConst 1, calib90pulse 10 and calibPower 0 give about 6.02.
            sbHeader.AppendLine("import math" + "\r\n" +
                "\r\n" +
                "# Function to calculate the power of a shaped pulse." + "\r\n" +
                "def CalcPower(cPulse90, refShapeConst, calib90pulse, calibPower):" + "\r\n" +
                "    reference_rect_pulse90 = 10." + "\r\n" +
                "    reference_rect_power_rf=50000." + "\r\n" +
                "    calibration_constant_db = 0." + "\r\n" +
                "    out_put = 120" + "\r\n" +
                "    out_put = 20.*math.log10(refShapeConst*cPulse90/(calib90pulse))+calibPower" + "\r\n" +
                "    return out_put");

            StringBuilder sbLine = new StringBuilder();
            Log.DefaultLevel++;
            foreach ( string rLine in lines )
            {
                sbLine = new StringBuilder();
                string comment = string.Empty;
                string lUaCode = rLine;
                // Everything after the first "--" becomes a Python comment, even when "--" sits
                // inside a quoted string.
                if ( rLine.Contains( "--" ) )
                {
                    int index = rLine.IndexOf( "--" );
                    comment = "#  " + rLine.Substring( index + 2 );
                    lUaCode = rLine.Remove( index );
                }

                // Removes spaces and the trailing comma of a Lua table entry.
                lUaCode = lUaCode.Trim( ' ', ',' );
                // split the right side and the left side.
                string lS = null, rS = null;
                // Only the first '=' splits, so the right side may contain further '=' characters.
                if ( lUaCode.Contains( '=' ) )
                {
                    // left and right hand side.
                    int indexDiv = lUaCode.IndexOf( '=' );
                    lS = lUaCode.Substring( 0, indexDiv ).Trim();
                    rS = lUaCode.Substring( indexDiv + 1 ).Trim();

                    lS = ProcessLeftSide( lS );
                    rS = ProcessRightSide( rS, objNumber );

                    // special procedure for components: ExpScope.BrukerFileCommand
                    Match LMatch = Regex.Match( lS, "(pulprog|cpdprg|spnam|script)" );
                    if ( LMatch.Success )
                    {
                        ComponentItem rCI = new ComponentItem();
                        rCI.Id = Guid.NewGuid();
                        // For ["pulprog"] = "zg30" the quotes are trimmed to Name zg30, the
                        // identifier is the same with dots turned into underscores, and the line
                        // becomes ExpScope.BrukerFileCommand("pulprog", "components.zg30").
                        rCI.Name = rS.Trim( '"' );
                        rCI.Identifier = rS.Trim( '"' ).Replace( '.', '_' );
                        switch ( LMatch.Value )
                        {
                            case "pulprog":
                                rCI.Type = ComponentType.PulseProgram;
                                break;
                            case "cpdprg":
                                rCI.Type = ComponentType.CPD;
                                break;
                            case "spnam":
                                rCI.Type = ComponentType.WaveShape;
                                break;
                            case "script":
                                rCI.Type = ComponentType.Script;
                                break;
                            default:
                                break;
                        }

                        // Only the first item per name is kept, but every referencing line still
                        // gets its own BrukerFileCommand.
                        AddComponentToCollection( rCI, cItems );
                        sbLine.AppendFormat( "ExpScope.BrukerFileCommand(\"{0}\", \"components.{1}\")", lS, rCI.Identifier );
                    }
                    else
                    {
                        // Other assignments pass the processed value unquoted, so ["d1"] = 2.0
                        // becomes ExpScope.BrukerCommand("d1", 2.0).
                        sbLine.AppendFormat( "ExpScope.BrukerCommand(\"{0}\", {1})", lS, rS );
                    }
                }
                else
                {
                    // check to see that it is not a blank space.
                    if ( !string.IsNullOrEmpty( lUaCode ) )
                    {
                        // Non-empty lines without '=' are kept as Python comments and logged as
                        // errors with the 1-based dataset number.
                        sbLine.AppendFormat( "# Unparsed lua code: {0}.", lUaCode );
                        logmsg = new LogMessage(){Msg = string.Format("Unparsed lua code: {0}.", lUaCode) ,Number = objNumber + 1};
                        Log.AddEntry(logmsg, LogBookEntryType.Error);
                    }
                    else
                    {
                        sbLine.Append( string.Empty );
                    }
                }

                // Code lines get the comment after a space; blank and comment-only lines keep just
                // the comment, possibly empty, so the line structure is preserved.
                if ( !string.IsNullOrEmpty( sbLine.ToString() ) )
                {
                    sbHeader.AppendFormat( "{0} {1}{2}", sbLine, comment, Environment.NewLine );
                }
                else
                {
                    sbHeader.AppendFormat( "{0}{1}", comment, Environment.NewLine );
                }
            }
            Log.DefaultLevel--;

            relatedComponents = cItems.Values.ToList();

            return ( sbHeader.ToString() );
        }
        /// <summary>
        /// Strips Lua bracket-and-quote key syntax, so ["d1"] becomes d1; plain keys pass
        /// unchanged.
        /// </summary>
        private string ProcessLeftSide( string lS )
        {
            return lS.Replace( "[\"", string.Empty ).Replace( "\"]", string.Empty );
        }

        private string ProcessRightSide( string rS, int objNumber )
        {
            double dummy;
            // Numbers, parsed by double.TryParse under the current culture, and text starting and
            // ending with a quote return unchanged and skip the calc_power_set rename below.
            if ( double.TryParse( rS, out dummy ) )
            {
                return rS;
            }
            else if ( rS.Length > 0 && rS[0] == '"' && rS.Last() == '"' )
            {
                return rS;
            }
            else
            {
                // Matches dotted names whose first part has at least two characters, such as
                // acq.d1 or pars[1].p; plain names like d1 and names with a one-letter head like
                // a.b stay as they are. "acq.d1*2" becomes ExpScope.GetValue("<mapped name>")*2.
                Match m = Regex.Match( rS, @"((?:[a-zA-Z][\w\[\]]+)(?:\.[a-zA-Z][\w\[\]]*)+)" );
                while ( m.Success )
                {
                    // Group 0 holds one capture per match; Replace swaps every occurrence of that
                    // text in rS, while NextMatch keeps scanning the original string.
                    foreach ( Capture c in m.Groups[0].Captures )
                    {
                        string r = string.Format( "ExpScope.GetValue(\"{0}\")", VariableLookup( c.Value, objNumber ) );
                        rS = rS.Replace( c.Value, r );

                    }
                    m = m.NextMatch();
                }
            }

            // clean the function call from lua to python.
            rS = rS.Replace( "calc_power_set", "CalcPower" );

            return rS;
        }

        private string VariableLookup( string luaVar, int objNumber )
        {
            // Unknown variables are logged and passed through under their Lua name, so the script
            // still refers to them.
            if ( VarTransforms.ContainsKey(luaVar) )
                return VarTransforms[luaVar];

            LogMessage logmsg = new LogMessage() { Msg = string.Format( "{0} lua variable is not found in the transformation list.", luaVar ), Number = objNumber + 1 };
            Log.AddEntry(logmsg, LogBookEntryType.Error);

            return luaVar;
        }

        /// <summary>
        /// Checks to see a ComponentItem already exist in the collection.
        /// </summary>
        /// <param name="cI"></param>
        /// <param name="collection"></param>
        private void AddComponentToCollection( ComponentItem cI, Dictionary<string, ComponentItem> collection )
        {
            // The first item for a name wins; later ones with that name are dropped even if their
            // type differs.
            if ( collection.ContainsKey( cI.Name ) )
                return;

            collection.Add( cI.Name, cI );
        }

        /// <summary>
        /// Splits on '\n', trims each line at both ends, which also drops trailing '\r' and spaces,
        /// then rejoins with Environment.NewLine; "\n  a\r\n  b" becomes "a" and "b" on two lines.
        /// </summary>
        private string RemoveHeadSpacesInAllLines( string text )
        {
            // remove blank first line.
            List<string> lines = text.Split( '\n' ).ToList();
            // Split always yields at least one element, so lines[0] exists; only an exactly empty
            // first line is dropped, and empty text ends as an empty string.
            if ( string.IsNullOrEmpty( lines[0] ) )
                lines.RemoveAt( 0 );

            // remove head spaces.
            for ( int i = 0; i < lines.Count; i++ )
            {
                lines[i] = lines[i].Trim();
            }

            // rejoin.
            return ( string.Join( Environment.NewLine, lines.ToArray() ) );
        }
    }
}
