/*
 * Prepends an HTML summary block to wiki pages whose names end in _id_ plus digits and contain
 * Experiment, PulseProgram, WaveShape, CPD or Script. The content comes from SQL Server through
 * the connection string given to Init. Format picks one SELECT from the page name and fills the
 * FormHtml template from the rows it reads. For experiments only, it then runs four more queries
 * on the same open connection to fill the pulse program link and the wave shape, CPD and script
 * lists. The base Init calls ValidateConfig, which checks the connection string before any
 * formatting happens.
 */
using System;
using System.Text.RegularExpressions;
using ScrewTurn.Wiki;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Web;
using System.Web.UI;
 
namespace ScrewTurn.Wiki.PluginPack
{
    internal class NMRExperimentFormatter_old : NMRExperimentFormatterBase, ScrewTurn.Wiki.PluginFramework.IFormatterProvider
    {
        private ScrewTurn.Wiki.PluginFramework.ComponentInformation _info = new ScrewTurn.Wiki.PluginFramework.ComponentInformation("NMR Experiment Formatter 0.2.2", "Alex Sample", "");
        /// <summary>
        /// The USE line switches the open connection to the nmrexperiments database. ##id## is
        /// replaced with the digits taken from the page name.
        /// </summary>
        private string GenExpDescrSELECTQuery = @"
USE nmrexperiments
SELECT
	e.id AS Id,
	e.name AS Name,
	e.content AS Content,
	e.dim AS Dim,
	e.[type] AS [Type],
	e.[date] AS [Date],
	SUBSTRING(e.memo, 1, 1000) AS Memo,
	dbo.ExpConcatAuthNames(e.id) AS Authors
FROM
	experiments e
WHERE
	e.id=##id##";
        /// <summary>
        /// These lookup queries have no USE line. They rely on the experiment query having already
        /// set the database on the same open connection, so they must run after it.
        /// </summary>
        private string FindPulseProgforExpSELECTQuery = @"
SELECT
  p.name AS Name,
  p.id AS Id
FROM
  pulseprograms AS p,
  experiments AS e
WHERE
  e.pulseprogram=p.id AND e.id=##id##
";
        private string FindWaveShapesforExpSELECTQuery = @"
SELECT
  w.id AS Id,
  w.name AS Name
FROM
  waveshapes AS w,
  experiments AS e,
  relation_waveshapes_to_experiments AS rwe
WHERE
  rwe.wsid=w.id AND rwe.expid=e.id AND e.id=##id##
";
        private string FindCPDsforExpSELECTQuery = @"
SELECT
  c.id AS Id,
  c.name AS Name
FROM
  cpds AS c,
  experiments AS e,
  relation_cpds_to_experiments AS rce
WHERE
  rce.cpdid=c.id AND rce.expid=e.id AND e.id=##id##
";
        private string FindScriptsforExpSELECTQuery = @"
 SELECT
  s.id AS Id,
  s.name AS Name
FROM
  scripts AS s,
  experiments AS e,
  relation_scripts_to_experiments AS rse
WHERE
  rse.scrid=s.id AND rse.expid=e.id AND e.id=##id##
";
        /// <summary>
        /// These four queries return the same columns as the experiment query but without Dim and
        /// Type, which lets them share FormHtml and its field replacements.
        /// </summary>
        private string PpSELECTQuery = @"
USE nmrexperiments
SELECT
	p.id AS Id,
	p.name AS Name,
	p.content AS Content,
	p.[date] AS [Date],
	SUBSTRING(p.memo, 1, 1000) AS [Memo],
	dbo.PPConcatAuthNames(p.id) AS Authors
FROM
	pulseprograms p
WHERE
	p.id=##id##";
        private string WsSELECTQuery = @"
USE nmrexperiments
SELECT
	e.id AS Id,
	e.name AS Name,
	e.content AS Content,
	e.[date] AS [Date],
	SUBSTRING(e.memo, 1, 1000) AS Memo,
	dbo.wsConcatAuthNames(e.id) AS Authors
FROM
	waveshapes e
WHERE
	e.id=##id##";
        private string CpdSELECTQuery = @"
USE nmrexperiments
SELECT
	e.id AS Id,
	e.name AS Name,
	e.content AS Content,
	e.[date] AS [Date],
	SUBSTRING(e.memo, 1, 1000) AS Memo,
	dbo.cpdConcatAuthNames(e.id) AS Authors
FROM
	cpds e
WHERE
	e.id=##id##";
        private string ScrSELECTQuery = @"
USE nmrexperiments
SELECT
	e.id AS Id,
	e.name AS Name,
	e.content AS Content,
	e.[date] AS [Date],
	SUBSTRING(e.memo, 1, 1000) AS Memo,
	dbo.scrConcatAuthNames(e.id) AS Authors
FROM
	scripts e
WHERE
	e.id=##id##";

        private const string CurrentVersion = "0.2";
		private const string CurrentRevision = ".2";

        public ScrewTurn.Wiki.PluginFramework.ComponentInformation Information
        {
            get { return _info; }
        }

        /// <summary>
        /// Each ##name## placeholder is replaced in Format with HTML-encoded data. On
        /// non-experiment pages, ##display## becomes display:none, which hides the first paragraph
        /// and the linked-items block.
        /// </summary>
        private const string FormHtml = @"
     <p style=""margin: 0px 40px 10px 3px; padding: 5px 2px 5px 5px;
          border-style: groove; border-width: thin; background-color: #DFDFDF;
          ##display##; color: Black;"">
          <i>Dimentionality</i>: <b>##dimentionality##</b>; <i>Type</i>:
          <b>##type##</b>.</p>
     <p style=""margin: 0px 40px 10px 3px; padding: 5px 2px 5px 5px;
          border-style: groove; border-width: thin; background-color: #DFDFDF;
          color: Black;"">
          ##memo##
     </p>
     <p style=""margin: 0px 40px 10px 3px; padding: 5px 2px 5px 5px;
          border-style: groove; border-width: thin; background-color: #DFDFDF;
          color: Black;"">
          <b>Authors:</b> ##authors##</p>
     <div style=""float: right; text-align: left; border-style: groove; border-width: thin; 
padding: 5px 0px 5px 5px; margin: 0px 40px 0px 5px"">
          Content:<br />
          <textarea cols=""60"" rows=""20"" readonly=""readonly"" name=""Content:""
               style=""margin: 0px 0px 0px 0px; text-align: left;"">##content##</textarea>
     
</div>
     <br />
     <div style=""##display##"">
	 <p style=""width: 500px"">
          Pulse Program: <a href=""PulseProgram_id_##pulseprogramid##.ashx"">##pulseprogramname##</a></p>
     <p style=""width: 500px"">
          Wave Shapes:
		<ul>
##waveshapelist##
		</ul>
	 </p>
     <p style=""width: 500px"">
          CPDs:
		<ul>
##cpdlist##
		</ul>
     </p>
     <p style=""width: 500px"">
          Scripts:
<ul>##scriptlist##</ul>
</p>
	 </div>

	<div style=""clear:both"" />
			";

        /// <summary>
        /// Only experiment pages append this button, with ##targetid## set to the experiment id
        /// from the page name.
        /// </summary>
        private const string GenerateButton = @"
<input type=""button"" value=""Setup"" onclick=""window.location.href='DesignExperiment.aspx?ExpID=##targetid##'"" />
";
        /// <summary>
        /// Phases 1 and 2 are turned off, so the wiki calls Format only in phase 3.
        /// </summary>
        public bool PerformPhase1
        {
            get { return false; }
        }

        public bool PerformPhase2
        {
            get { return false; }
        }
        public virtual bool PerformPhase3
        {
            get { return true; }
        }


        /// <summary>
        /// Opening the connection and running a trivial query checks that config is a usable SQL
        /// Server connection string.
        /// </summary>
        protected override bool ValidateConfig()
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(config);
			System.Data.SqlClient.SqlCommand command = conn.CreateCommand();
            command.CommandText = "SELECT 1 as one";
			try {
				conn.Open();
				command.ExecuteNonQuery();
				return true;
			}
			catch {
                // Logs a warning and returns false, which makes the base Init throw
                // InvalidConfigurationException.
                host.LogEntry("Wrong Connection string", ScrewTurn.Wiki.PluginFramework.LogEntryType.Warning, this);
				return false;
			}
			finally
			{
				// Runs whether or not Open succeeded.
				conn.Close();
			}
		}

        public string Format(string raw, ScrewTurn.Wiki.PluginFramework.ContextInformation context, ScrewTurn.Wiki.PluginFramework.FormattingPhase phase)
        {
            // Text that is not attached to a page is returned unchanged.
            if (context.Page == null) return raw; //no page to format
            string formattedContent = "";
            string pageName = context.Page.Name;
            // \w also matches underscores, so a name such as My_Experiment_id_12 passes as long as
            // it ends in _id_ followed by digits.
            Match match = Regex.Match(pageName, @"^\w+_id_[0-9]+$");
            if (!match.Success) return raw;
            // Takes everything after the last underscore. For Experiment_id_12, the last
            // underscore is at index 13 and the length is 16, so Substring(14, 2) gives "12".
            string idNum = pageName.Substring(pageName.LastIndexOf('_')+1, pageName.Length - pageName.LastIndexOf('_') -1);

            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(config);
            System.Data.SqlClient.SqlCommand command = conn.CreateCommand();
            string formHtml = FormHtml;
            // This flag turns on the extra lookups, the Dim and Type fields and the Setup button.
            bool experiment = false;
            //--------- Select target page ----------------------------------
            if (pageName.Contains("Experiment"))//if experiment page
            {
                // Contains is case-sensitive and the checks run in this order, so the first
                // keyword found decides the page kind and a name with none of them returns raw
                // unchanged.
                command.CommandText = GenExpDescrSELECTQuery.Replace("##id##", idNum);
                experiment = true;
            }
            else if (pageName.Contains("PulseProgram")) //if pulseprogram page
            {
                command.CommandText = PpSELECTQuery.Replace("##id##", idNum);
                // The template is adjusted before the query runs, so the row loop below only fills
                // the fields shared by every page kind.
                formHtml = formHtml.Replace("##dimentionality##", "").Replace("##type##", ""); //hide these fileds for pulse progarm page
                formHtml = formHtml.Replace("##display##", "display:none");
            }
            else if (pageName.Contains("WaveShape")) //if waveshape page
            {
                command.CommandText = WsSELECTQuery.Replace("##id##", idNum);
                formHtml = formHtml.Replace("##dimentionality##", "").Replace("##type##", ""); //hide these fileds for waveshape page
                formHtml = formHtml.Replace("##display##", "display:none");
            }
            else if (pageName.Contains("CPD")) //if cpd scheme page
            {
                command.CommandText = CpdSELECTQuery.Replace("##id##", idNum);
                formHtml = formHtml.Replace("##dimentionality##", "").Replace("##type##", ""); //hide these fileds for cpd scheme page
                formHtml = formHtml.Replace("##display##", "display:none");
            }
            else if (pageName.Contains("Script")) //if script page
            {
                command.CommandText = ScrSELECTQuery.Replace("##id##", idNum);
                formHtml = formHtml.Replace("##dimentionality##", "").Replace("##type##", ""); //hide these fileds for script page
                formHtml = formHtml.Replace("##display##", "display:none");
            }
            else
            {
                return raw; //not target page
            }
            //---------- Execute the selcet statement
            try
            {
                conn.Open();
                // If the query returns no row, formattedContent stays empty and the page shows
                // only its raw text.
                System.Data.SqlClient.SqlDataReader nmrExpReader = command.ExecuteReader();

                //------- Substitute the fileds in FormHtml ---------------------
                while (nmrExpReader.Read()) 
                {
                    
                    // Each row rebuilds the content from the template, so when several rows come
                    // back, only the last one is kept.
                    formattedContent = formHtml
                        .Replace("##name##", HttpUtility.HtmlEncode(nmrExpReader["Name"].ToString()))
                        .Replace("##memo##", HttpUtility.HtmlEncode(nmrExpReader["Memo"].ToString()))
                        .Replace("##authors##", HttpUtility.HtmlEncode(nmrExpReader["Authors"].ToString()))
                        .Replace("##content##", HttpUtility.HtmlEncode(nmrExpReader["Content"].ToString()));
                    if (experiment)
                    {
						formattedContent = formattedContent.Replace("##dimentionality##", HttpUtility.HtmlEncode(nmrExpReader["Dim"].ToString()));
						formattedContent = formattedContent.Replace("##type##", HttpUtility.HtmlEncode(nmrExpReader["Type"].ToString()));
                        // The button is added inside the loop, so it belongs to whichever row was
                        // built last.
                        formattedContent += GenerateButton.Replace("##targetid##", idNum);
                    }
                    
                }
                // SqlClient allows one open reader per connection here, so each reader is closed
                // before the next ExecuteReader call on the same command.
                nmrExpReader.Close();
                if (experiment)
                {
                    string listHtml = "";
                    //----- Assiciate to the Pulse Programs ---------------
                    command.CommandText = FindPulseProgforExpSELECTQuery.Replace("##id##", idNum);
                    // Every returned pulse program row fills the placeholders. After the first row
                    // replaces them, later rows find nothing left to replace.
                    nmrExpReader = command.ExecuteReader();
                    while (nmrExpReader.Read())
                    {
                        // The name goes into element text and is HTML-encoded. The id goes into an
                        // href and is attribute-encoded.
                        formattedContent = formattedContent
                        .Replace("##pulseprogramname##", HttpUtility.HtmlEncode(nmrExpReader["Name"].ToString()));
						formattedContent = formattedContent.Replace("##pulseprogramid##", HttpUtility.HtmlAttributeEncode(nmrExpReader["Id"].ToString()));
                    }
                    nmrExpReader.Close();
                    // An experiment with no pulse program shows no name and no link id.
                    formattedContent = formattedContent.Replace("##pulseprogramname##", "").Replace("##pulseprogramid##", "");
                    //--- WaveShapes -------------------------------------------
                    command.CommandText = FindWaveShapesforExpSELECTQuery.Replace("##id##", idNum);
                    // HasRows tells an empty result apart, so the list shows a notice instead of
                    // an empty ul.
                    nmrExpReader = command.ExecuteReader();
					if (nmrExpReader.HasRows) {
						while (nmrExpReader.Read()) 
						{
							// The link target follows the same Name_id_N.ashx pattern that this
							// formatter recognizes, so a linked page is rendered by this formatter
							// as well.
							listHtml += @"<li><a href=""WaveShape_id_" + HttpUtility.HtmlAttributeEncode(nmrExpReader["Id"].ToString()) + @".ashx"">" + HttpUtility.HtmlEncode(nmrExpReader["Name"].ToString()) + @"</a></li>";
						}
					} else listHtml = @"<li>There is no assiciated WaveShapes for this experiment.</li>";
                    formattedContent = formattedContent
                    .Replace("##waveshapelist##", listHtml);
                    // The buffer is cleared so the next section does not repeat the wave shape
                    // items.
                    listHtml = "";
                    nmrExpReader.Close();
                    //--- Cpds -------------------------------------------
                    command.CommandText = FindCPDsforExpSELECTQuery.Replace("##id##", idNum);
                    nmrExpReader = command.ExecuteReader();
					if (nmrExpReader.HasRows) {
						while (nmrExpReader.Read()) 
						{
							listHtml += @"<li><a href=""CPD_id_" + HttpUtility.HtmlAttributeEncode(nmrExpReader["Id"].ToString()) + @".ashx"">" + HttpUtility.HtmlEncode(nmrExpReader["Name"].ToString()) + @"</a></li>";
						}
                    
					} else listHtml = @"<li>There is no assiciated Composite Pulse Scheems for this experiment.</li>";
                    formattedContent = formattedContent
                    .Replace("##cpdlist##", listHtml);
                    listHtml = "";
                    nmrExpReader.Close();
			
                    //--- Scripts -------------------------------------------
                    command.CommandText = FindScriptsforExpSELECTQuery.Replace("##id##", idNum);
                    nmrExpReader = command.ExecuteReader();
					if (nmrExpReader.HasRows) {
						while (nmrExpReader.Read()) 
						{
							listHtml += @"<li><a href=""Script_id_" + HttpUtility.HtmlAttributeEncode(nmrExpReader["Id"].ToString()) + @".ashx"">" + HttpUtility.HtmlEncode(nmrExpReader["Name"].ToString()) + @"</a></li>";
						}
                    
					} else listHtml = @"<li>There is no assiciated Scripts for this experiment.</li>";
                    formattedContent = formattedContent
                    .Replace("##scriptlist##", listHtml);
                    listHtml = "";
                    nmrExpReader.Close();
			
                }//---------- End Experiment option ------------
            }
            finally
            {
                conn.Close();
            }
            // The generated block goes before the page's own wiki text.
            return formattedContent + raw;
        }//-------- Format ---------------------------------------------------
    }
}
