/*
 * Stores and reads component records through the entity container: it changes a component's
 * private flag and version number, rebuilds the schema from an embedded SQL script and seeds two
 * users, and loads hard objects owned by a given user. Every method creates its own
 * CyvoTradbContainer, so calls share no context or cached entities. Objects that leave
 * GetHardObject are detached, so changes made to them reach the database only once they are
 * attached to a container again.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;

namespace CyvoTra.Core.Web
{
    public class CyvoTradbManager
    {
        #region Setting Data to BaseObjects

        /// <summary>
        /// Returns the component's name and passes out the version number it was given; the caller
        /// must be one of the component's authors, matched by Username.
        /// </summary>
        protected static string setIsPrivate(Guid componentGuid, string username, out int VersionNumber,
                                        bool targetValue)
        {
            string compName = null;
            CyvoTradbContainer db = new CyvoTradbContainer();
            var components = from component in db.BaseObjects.OfType<NMRObject>() where component.Id == componentGuid select component;
            // A single query loads the component with its template's developments, its ordered
            // authors and the highest VersionNumber among the non-private versions derived from
            // its first version.
            var source = components.Select(component => new
            {
                Component = component,
                Developments = component.Template.Developments,
                LatestVersion = (int?)(from comp in component.FirstVersion.DerivedVersions.OfType<NMRObject>()
                                       where comp.IsPrivate == false
                                       select comp.VersionNumber).Max(),
                Authors = component.Authors.OrderBy(auth => auth.Index).Select(auth => auth.User)
            }).FirstOrDefault();
            if (source == null)
            {
                throw new ArgumentException("CyvoTradbManager; setIsPrivate; Cannot find an entry with ID = " + componentGuid.ToString(), "componentGuid");
            }
            var authors = from b in source.Authors
                          where b.Username == username
                          select b;
            // An empty author match means the caller did not write this component, so it throws
            // before anything is changed or saved.
            if (authors.ToArray().Count() == 0)
            {
                string exceptionString = string.Format("CyvoTradbManager; PublishComponent; Unauthorized data access attempt. SECURITY THREAT. ID {{{0}}}.", componentGuid);
                throw new UnauthorizedAccessException(exceptionString);
            }

            // A draft may be made private but not made public; that case throws before any field
            // is set.
            if (source.Component.IsDraft && (targetValue == false))
                throw new ArgumentException("CyvoTradbManager; PublishComponent; Publishing is not allowed if isDraft is true.", "componentGuid");

            source.Component.IsPrivate = targetValue;
            source.Component.Datetime = DateTime.Now;
            // The int? cast makes Max return null when there is no public version, which gives
            // version 0. With public versions 0, 1 and 2 the maximum is 2, so this component gets
            // 3.
            source.Component.VersionNumber = (source.LatestVersion == null) ? 0 : source.LatestVersion.Value + 1;
            VersionNumber = source.Component.VersionNumber;
            // Version 0 starts a new chain. The component, its template and each development
            // record it as FirstVersion, and the LatestVersion query for later versions follows
            // that link.
            if (VersionNumber == 0)
            {
                source.Component.FirstVersion = source.Component;
                source.Component.Template.FirstVersion = source.Component;
                foreach (Component comp in source.Developments)
                {
                    comp.FirstVersion = source.Component;
                }
            }
            compName = source.Component.Name;
            db.SaveChanges();
            return compName;
        }


        #endregion

        #region Replacability of HardObjects

        public static void ReInitializeDatabase()
        {
            string script;
            using (Stream streamScript = Assembly.GetExecutingAssembly().GetManifestResourceStream("CyvoTra.Core.Web.CyvoTradb.edmx.sql"))
            using (StreamReader reader = new StreamReader(streamScript))
                script = reader.ReadToEnd();
            // Each batch ends at a GO followed by CRLF, a space or a tab. GO is a batch separator
            // for client tools, not T-SQL, so each piece runs as its own command and
            // RemoveEmptyEntries drops the empty pieces.
            string[] scriptSplitter = { "GO\r\n", "GO ", "GO\t" };
            string[] scriptArray = script.Split(scriptSplitter, StringSplitOptions.RemoveEmptyEntries);
            string connectionString = ConfigurationManager.ConnectionStrings["CyvoTraSqlConnectionString"].ConnectionString;
            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                try
                {
                    foreach (string cmd in scriptArray)
                    {
                        var sql = new SqlCommand(cmd, conn);
                        sql.ExecuteNonQuery();
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
            // The users are added only after the script has rebuilt the tables, and both are saved
            // together by one SaveChanges.
            User anonymous = new User();
            anonymous.Username = "admin";
            anonymous.Firstname = String.Empty;
            anonymous.Middlename = String.Empty;
            anonymous.Lastname = String.Empty;
            anonymous.Datetime = DateTime.Now;
            User autoImport = new User();
            autoImport.Username = "luaimporter";
            autoImport.Firstname = "Automated";
            autoImport.Middlename = "Import";
            autoImport.Lastname = "System";
            autoImport.Datetime = DateTime.Now;
            CyvoTradbContainer db = new CyvoTradbContainer();
            db.AddToUsers(anonymous);
            db.AddToUsers(autoImport);
            db.SaveChanges();
        }

        #endregion

        #region HardObject Getting (T == Setup or Cpd)

        public static T GetHardObject<T>(Guid tID, string userName) where T : HardObject
        {
            CyvoTradbContainer db = new CyvoTradbContainer();
            // Filtering on both the id and the owner's username means another user's object comes
            // back as null, the same result as a missing id.
            T template = (from spec in db.BaseObjects.OfType<T>()
                          where (spec.Id == tID) && (spec.User.Username == userName)
                          select spec).FirstOrDefault();
            // Detaching lets the caller change the object outside this container, and
            // AttachUpdated requires the Detached state.
            if (template != null)
                db.Detach(template);
            return template;
        }
        /// <summary>
        /// A null, malformed or overflowing id string returns null instead of throwing, which
        /// callers cannot tell apart from an object that was not found.
        /// </summary>
        public static T GetHardObject<T>(string tID, string userName) where T : HardObject
        {
            try
            {
                return GetHardObject<T>(new Guid(tID), userName);
            }
            catch (ArgumentNullException)
            {
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            return null;
        }
       
        #endregion
    }
}
