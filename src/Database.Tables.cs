using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Deep {
    public static partial class Database {
        /// <summary>The database location</summary>
        private static string DatabaseLocation = @"C:\AMR_Data";

        /// <summary>Gets or sets the database path</summary>
        public static string DatabasePath {
            // Defaults to the fixed folder until a valid path is set.
            get { return DatabaseLocation; }
            // A path is accepted only if it already holds AMR.DB; any other value is ignored
            // silently and the old location stays.
            set { if (File.Exists(Path.Combine(value, "AMR.DB"))) DatabaseLocation = value; }
        }

        /// <summary>Creates the database tables and files directory at the given path</summary>
        /// <param name="path">The path to create the database at</param>
        public static void GrahamsCreateDatabase(string path) {
            // Set without the AMR.DB check, because the file does not exist yet and SQLite creates
            // it on the first command below.
            DatabaseLocation = path;

            // Every create step uses IF NOT EXISTS, so running this again on an existing database
            // leaves the tables and their rows alone.
            CreateGroups();
            CreateContents();

            CreateData();
            CreateDoubleParameters();
            CreateIntegerParameters();
            CreateStringParameters();
            CreateEnvironment();
            CreateHistory();

            // Indexes go on par_fk only after their tables exist, since CREATE INDEX on a missing
            // table fails.
            CreateDoubleParametersIndex();
            CreateIntegerParametersIndex();
            CreateStringParametersIndex();

            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(Path.Combine(path, "files"));
        }

        /// <summary>Creates the database</summary>
        /// <param name="path">The path to create the database at</param>
        public static string CreateDatabase(string path) {
            //Get the result of the native function
            var result = AMR_CreateDatabase(path);

            //Return an error string for the error
            switch (result) {
                // An empty string means success; callers check for empty text rather than a code.
                case 0: return string.Empty;
                // These two codes come back from the native library and are mapped to readable
                // messages here.
                case -23: return @"Database file already exists at " + path;
                case -24: return @"Can't create database directory at " + path;
                // Any other code is passed through as a number in the message.
                default: return @"""sqllink.dll"" reports error " + result + @" creating database at " + path;
            }
        }

        /// <summary>Searches for a collection</summary>
        /// <param name="returnIds">Determines whether to return the ids</param>
        /// <param name="returnNames">Determines whether to return the names</param>
        /// <param name="returnTypes">Determines whether to return the types</param>
        /// <param name="returnNotes">Determines whether to return the notes</param>
        /// <param name="returnTimes">Determines whether to return the times</param>
        /// <param name="ids">An array of ids to search for</param>
        /// <param name="nameFilter">The filter for the names</param>
        /// <param name="typeFilter">The filter for the types</param>
        /// <param name="noteFilter">The filter for the notes</param>
        /// <param name="orderBy">The order to place the collections in
        /// <para>
        /// A positive value indicates ascend while a negitive value indicates descend
        /// </para>
        /// <para>
        /// The sortings occur in the order of the array
        /// </para>
        /// <para>
        /// The values are 1 = id, 2 = name, 3 = type, 4 = notes, 5 = time
        /// </para>
        /// <para>
        /// Use null for no ordering to occur
        /// </para>
        /// </param>
        public static string[][] SearchGroups(bool returnIds, bool returnNames, bool returnTypes, bool returnNotes, bool returnTimes,
            int[] ids, string nameFilter, string typeFilter, string noteFilter, int[] orderBy) {
            //Create the list of fields
            var allFields = new[] { "collection_id", "collection_name", "collection_type", "notes", "timestamp" };

            //Create the return fields
            var returnFields = new List<string>();
            // The order of these checks sets the column order in each returned row, whatever order
            // the flags arrive in.
            if (returnIds) returnFields.Add(allFields[(int)Group.Data.Id]);
            if (returnNames) returnFields.Add(allFields[(int)Group.Data.Name]);
            if (returnTypes) returnFields.Add(allFields[(int)Group.Data.Type]);
            if (returnNotes) returnFields.Add(allFields[(int)Group.Data.Note]);
            if (returnTimes) returnFields.Add(allFields[(int)Group.Data.Time]);

            //Create the filter list
            var filters = new List<string>();
            // An empty ids array gives "IN()", which the database rejects; the error ends up as a
            // message box and an empty result.
            if (ids != null) filters.Add(allFields[(int)Group.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            // Single quotes are doubled so the text stays inside the SQL literal; % and _ stay as
            // LIKE wildcards and can be escaped with a backslash.
            if (nameFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Group.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (typeFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Group.Data.Type] + @",'') LIKE '" + typeFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (noteFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Group.Data.Note] + @",'') LIKE '" + noteFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Create the order by descriptions
            var orders = new List<string>();
            // Sort codes are 1-based and the sign sets direction, e.g. -2 gives "collection_name
            // DESC"; out-of-range codes are skipped.
            if (orderBy != null && orderBy.Length > 0)
                foreach (var i in orderBy)
                    if (i > 0 && i <= allFields.Length) orders.Add(allFields[i - 1] + @" ASC");
                    else if (i < 0 && i >= -allFields.Length) orders.Add(allFields[-i - 1] + @" DESC");

            //Return the result
            return SqlSelectCommand(returnFields.ToArray(), @"collection", filters.ToArray(), orders.ToArray(), 0, 0);
        }

        /// <summary>Searches for a contents</summary>
        /// <param name="returnIds">Determines whether to return the ids</param>
        /// <param name="returnGroupIds">Determines whether to return the group ids</param>
        /// <param name="returnDataLinks">Determines whether to return the data links</param>
        /// <param name="returnGroupLinks">Determines whether to return the group links</param>
        /// <param name="ids">An array of ids to search for</param>
        /// <param name="groupIds">An array of group ids to search for</param>
        /// <param name="dataLinks">An array of data links to search for</param>
        /// <param name="groupLinks">An array of group links to search for</param>
        /// <param name="orderBy">The order to place the contents in
        /// <para>
        /// A positive value indicates ascend while a negitive value indicates descend
        /// </para>
        /// <para>
        /// The sortings occur in the order of the array
        /// </para>
        /// <para>
        /// The values are 1 = id, 2 = group id, 3 = data link, 4 = group link
        /// </para>
        /// <para>
        /// Use null for no ordering to occur
        /// </para>
        /// </param>
        public static string[][] SearchContents(bool returnIds, bool returnGroupIds, bool returnDataLinks, bool returnGroupLinks,
            int[] ids, int[] groupIds, int[] dataLinks, int[] groupLinks, int[] orderBy) {
            //Create the list of fields
            var allFields = new[] {
				"item_id",
				"col_id",
				"data_link",
				"collection_link"
			};

            //Create the return fields
            var returnFields = new List<string>();
            // Row columns follow this fixed order, so callers index the row by how many flags
            // before it were set.
            if (returnIds) returnFields.Add(allFields[(int)Contents.Data.Id]);
            if (returnGroupIds) returnFields.Add(allFields[(int)Contents.Data.Collection]);
            if (returnDataLinks) returnFields.Add(allFields[(int)Contents.Data.DataLink]);
            if (returnGroupLinks) returnFields.Add(allFields[(int)Contents.Data.GroupLink]);

            //Create the filter list
            var filters = new List<string>();
            // Filters are joined with AND, so each extra array narrows the match further.
            if (ids != null) filters.Add(allFields[(int)Contents.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            // GetBottomLevelCollections uses this filter to list the links held by one group.
            if (groupIds != null) filters.Add(allFields[(int)Contents.Data.Collection] + " IN(" + string.Join(@",", groupIds) + ")");
            if (dataLinks != null) filters.Add(allFields[(int)Contents.Data.DataLink] + " IN(" + string.Join(@",", dataLinks) + ")");
            if (groupLinks != null) filters.Add(allFields[(int)Contents.Data.GroupLink] + " IN(" + string.Join(@",", groupLinks) + ")");

            //Create the order by descriptions
            var orders = new List<string>();
            // Codes map to allFields by position: 1 is item_id and 4 is collection_link.
            if (orderBy != null && orderBy.Length > 0)
                foreach (var i in orderBy)
                    if (i > 0 && i <= allFields.Length) orders.Add(allFields[i - 1] + @" ASC");
                    else if (i < 0 && i >= -allFields.Length) orders.Add(allFields[-i - 1] + @" DESC");

            //Return the result
            return SqlSelectCommand(returnFields.ToArray(), @"item_list", filters.ToArray(), orders.ToArray(), 0, 0);
        }

        /// <summary>Searches the NMR dataset</summary>
        /// <param name="returnIds">Determines whether to return the ids</param>
        /// <param name="returnNames">Determines whether to return the names</param>
        /// <param name="returnTypes">Determines whether to return the types</param>
        /// <param name="returnNotes">Determines whether to return the notes</param>
        /// <param name="returnTimes">Determines whether to return the times</param>
        /// <param name="ids">An array of ids to search for</param>
        /// <param name="nameFilter">The filter for the names</param>
        /// <param name="typeFilter">The filter for the types</param>
        /// <param name="noteFilter">The filter for the notes</param>
        /// <param name="orderBy">The order to place the data sets in
        /// <para>
        /// A positive value indicates ascend while a negitive value indicates descend
        /// </para>
        /// <para>
        /// The sortings occur in the order of the array
        /// </para>
        /// <para>
        /// The values are 1 = id, 2 = name, 3 = type, 4 = notes, 5 = time
        /// </para>
        /// <para>
        /// Use null for no ordering to occur
        /// </para>
        /// </param>
        public static string[][] SearchData(bool returnIds, bool returnNames, bool returnTypes, bool returnNotes, bool returnTimes,
            int[] ids, string nameFilter, string typeFilter, string noteFilter, int[] orderBy) {
            //Create the list of fields
            var allFields = new[] { "data_id", "nmr_name", "data_type", "notes", "nmr_timestamp" };

            //Create the return fields
            var returnFields = new List<string>();
            // Column positions are taken from the Data enum; if the enum and allFields ever differ
            // in order, the wrong column is read.
            if (returnIds) returnFields.Add(allFields[(int)Data.Id]);
            if (returnNames) returnFields.Add(allFields[(int)Data.Name]);
            if (returnTypes) returnFields.Add(allFields[(int)Data.Type]);
            if (returnNotes) returnFields.Add(allFields[(int)Data.Note]);
            if (returnTimes) returnFields.Add(allFields[(int)Data.Time]);

            //Create the filter list
            var filters = new List<string>();
            // An empty ids array makes "IN()", which the database rejects.
            if (ids != null) filters.Add(allFields[(int)Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            // IFNULL makes a NULL name compare as '', so the filter "%" still matches rows with no
            // name.
            if (nameFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (typeFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Data.Type] + @",'') LIKE '" + typeFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (noteFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Data.Note] + @",'') LIKE '" + noteFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Create the order by descriptions
            var orders = new List<string>();
            // For example, orderBy {5, -1} gives "nmr_timestamp ASC,data_id DESC".
            if (orderBy != null && orderBy.Length > 0)
                foreach (var i in orderBy)
                    if (i > 0 && i <= allFields.Length) orders.Add(allFields[i - 1] + @" ASC");
                    else if (i < 0 && i >= -allFields.Length) orders.Add(allFields[-i - 1] + @" DESC");

            //Return the result
            return SqlSelectCommand(returnFields.ToArray(), @"nmr_data", filters.ToArray(), orders.ToArray(), 0, 0);
        }

        /// <summary>Searches for a double parameter</summary>
        /// <param name="returnIds">Determines whether to return the ids</param>
        /// <param name="returnDataIds">Determines whether to return the data ids</param>
        /// <param name="returnNames">Determines whether to return the names</param>
        /// <param name="returnValues">Determines whether to return the values</param>
        /// <param name="returnUnits">Determines whether to return the units</param>
        /// <param name="ids">An array of ids to search for</param>
        /// <param name="dataIds">An array of data ids to search for</param>
        /// <param name="nameFilter">The filter for the names</param>
        /// <param name="valueFilter">The filter for the values</param>
        /// <param name="unitFilter">The filter for the units</param>
        /// <param name="orderBy">The order to place the parameters in
        /// <para>
        /// A positive value indicates ascend while a negitive value indicates descend
        /// </para>
        /// <para>
        /// The sortings occur in the order of the array
        /// </para>
        /// <para>
        /// The values are 1 = id, 2 = data id, 3 = name, 4 = value, 5 = unit
        /// </para>
        /// <para>
        /// Use null for no ordering to occur
        /// </para>
        /// </param>
        public static string[][] SearchDoubleParameters(bool returnIds, bool returnDataIds, bool returnNames, bool returnValues, bool returnUnits,
            int[] ids, int[] dataIds, string nameFilter, string valueFilter, string unitFilter, int[] orderBy) {
            //Create the list of fields
            var allFields = new[] { "par_id", "par_fk", "par_name", "par_value", "par_units" };

            //Create the return fields
            var returnFields = new List<string>();
            // The three parameter tables share one column layout, so they all use Parameters.Data.
            if (returnIds) returnFields.Add(allFields[(int)Parameters.Data.Id]);
            if (returnDataIds) returnFields.Add(allFields[(int)Parameters.Data.DataId]);
            if (returnNames) returnFields.Add(allFields[(int)Parameters.Data.Name]);
            if (returnValues) returnFields.Add(allFields[(int)Parameters.Data.Value]);
            if (returnUnits) returnFields.Add(allFields[(int)Parameters.Data.Unit]);

            //Create the filter list
            var filters = new List<string>();
            // These IN lists are built from ints alone, so they need no quoting.
            if (ids != null) filters.Add(allFields[(int)Parameters.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(allFields[(int)Parameters.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Parameters.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // The value is matched as text by LIKE, e.g. "1.5%" finds 1.5 and 1.52.
            if (valueFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Parameters.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (unitFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Parameters.Data.Unit] + @",'') LIKE '" + unitFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Create the order by descriptions
            var orders = new List<string>();
            // Only codes from -5 to 5, skipping 0, add an ORDER BY term.
            if (orderBy != null && orderBy.Length > 0)
                foreach (var i in orderBy)
                    if (i > 0 && i <= allFields.Length) orders.Add(allFields[i - 1] + @" ASC");
                    else if (i < 0 && i >= -allFields.Length) orders.Add(allFields[-i - 1] + @" DESC");

            //Return the result
            return SqlSelectCommand(returnFields.ToArray(), @"double_par_list", filters.ToArray(), orders.ToArray(), 0, 0);
        }

        /// <summary>Searches for an integer parameter</summary>
        /// <param name="returnIds">Determines whether to return the ids</param>
        /// <param name="returnDataIds">Determines whether to return the data ids</param>
        /// <param name="returnNames">Determines whether to return the names</param>
        /// <param name="returnValues">Determines whether to return the values</param>
        /// <param name="returnUnits">Determines whether to return the units</param>
        /// <param name="ids">An array of ids to search for</param>
        /// <param name="dataIds">An array of data ids to search for</param>
        /// <param name="nameFilter">The filter for the names</param>
        /// <param name="valueFilter">The filter for the values</param>
        /// <param name="unitFilter">The filter for the units</param>
        /// <param name="orderBy">The order to place the parameters in
        /// <para>
        /// A positive value indicates ascend while a negitive value indicates descend
        /// </para>
        /// <para>
        /// The sortings occur in the order of the array
        /// </para>
        /// <para>
        /// The values are 1 = id, 2 = data id, 3 = name, 4 = value, 5 = unit
        /// </para>
        /// <para>
        /// Use null for no ordering to occur
        /// </para>
        /// </param>
        public static string[][] SearchIntegerParameters(bool returnIds, bool returnDataIds, bool returnNames, bool returnValues, bool returnUnits,
            int[] ids, int[] dataIds, string nameFilter, string valueFilter, string unitFilter, int[] orderBy) {
            //Create the list of fields
            var allFields = new[] { "par_id", "par_fk", "par_name", "par_value", "par_units" };

            //Create the return fields
            var returnFields = new List<string>();
            // The column layout is the same as the double table; only the table name is different.
            if (returnIds) returnFields.Add(allFields[(int)Parameters.Data.Id]);
            if (returnDataIds) returnFields.Add(allFields[(int)Parameters.Data.DataId]);
            if (returnNames) returnFields.Add(allFields[(int)Parameters.Data.Name]);
            if (returnValues) returnFields.Add(allFields[(int)Parameters.Data.Value]);
            if (returnUnits) returnFields.Add(allFields[(int)Parameters.Data.Unit]);

            //Create the filter list
            var filters = new List<string>();
            // An empty ids array makes "IN()", which the database rejects.
            if (ids != null) filters.Add(allFields[(int)Parameters.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(allFields[(int)Parameters.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Parameters.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // LIKE compares the integer value as text.
            if (valueFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Parameters.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (unitFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Parameters.Data.Unit] + @",'') LIKE '" + unitFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Create the order by descriptions
            var orders = new List<string>();
            // Codes outside plus or minus five are ignored.
            if (orderBy != null && orderBy.Length > 0)
                foreach (var i in orderBy)
                    if (i > 0 && i <= allFields.Length) orders.Add(allFields[i - 1] + @" ASC");
                    else if (i < 0 && i >= -allFields.Length) orders.Add(allFields[-i - 1] + @" DESC");

            //Return the result
            return SqlSelectCommand(returnFields.ToArray(), @"integer_par_list", filters.ToArray(), orders.ToArray(), 0, 0);
        }

        /// <summary>Searches for a string parameter</summary>
        /// <param name="returnIds">Determines whether to return the ids</param>
        /// <param name="returnDataIds">Determines whether to return the data ids</param>
        /// <param name="returnNames">Determines whether to return the names</param>
        /// <param name="returnValues">Determines whether to return the values</param>
        /// <param name="returnUnits">Determines whether to return the units</param>
        /// <param name="ids">An array of ids to search for</param>
        /// <param name="dataIds">An array of data ids to search for</param>
        /// <param name="nameFilter">The filter for the names</param>
        /// <param name="valueFilter">The filter for the values</param>
        /// <param name="unitFilter">The filter for the units</param>
        /// <param name="orderBy">The order to place the parameters in
        /// <para>
        /// A positive value indicates ascend while a negitive value indicates descend
        /// </para>
        /// <para>
        /// The sortings occur in the order of the array
        /// </para>
        /// <para>
        /// The values are 1 = id, 2 = data id, 3 = name, 4 = value, 5 = unit
        /// </para>
        /// <para>
        /// Use null for no ordering to occur
        /// </para>
        /// </param>
        public static string[][] SearchStringParameters(bool returnIds, bool returnDataIds, bool returnNames, bool returnValues, bool returnUnits,
            int[] ids, int[] dataIds, string nameFilter, string valueFilter, string unitFilter, int[] orderBy) {
            //Create the list of fields
            var allFields = new[] { "par_id", "par_fk", "par_name", "par_value", "par_units" };

            //Create the return fields
            var returnFields = new List<string>();
            // The column layout matches the other parameter tables.
            if (returnIds) returnFields.Add(allFields[(int)Parameters.Data.Id]);
            if (returnDataIds) returnFields.Add(allFields[(int)Parameters.Data.DataId]);
            if (returnNames) returnFields.Add(allFields[(int)Parameters.Data.Name]);
            if (returnValues) returnFields.Add(allFields[(int)Parameters.Data.Value]);
            if (returnUnits) returnFields.Add(allFields[(int)Parameters.Data.Unit]);

            //Create the filter list
            var filters = new List<string>();
            // An empty ids array makes "IN()", which the database rejects.
            if (ids != null) filters.Add(allFields[(int)Parameters.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(allFields[(int)Parameters.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Parameters.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Quotes are doubled so the filter stays inside its literal.
            if (valueFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Parameters.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (unitFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Parameters.Data.Unit] + @",'') LIKE '" + unitFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Create the order by descriptions
            var orders = new List<string>();
            // Sort codes follow the same 1-based, signed scheme as the other searches.
            if (orderBy != null && orderBy.Length > 0)
                foreach (var i in orderBy)
                    if (i > 0 && i <= allFields.Length) orders.Add(allFields[i - 1] + @" ASC");
                    else if (i < 0 && i >= -allFields.Length) orders.Add(allFields[-i - 1] + @" DESC");

            //Return the result
            return SqlSelectCommand(returnFields.ToArray(), @"string_par_list", filters.ToArray(), orders.ToArray(), 0, 0);
        }

        /// <summary>Searches for a parameter</summary>
        /// <param name="returnIds">Determines whether to return the ids</param>
        /// <param name="returnDataIds">Determines whether to return the data ids</param>
        /// <param name="returnNames">Determines whether to return the names</param>
        /// <param name="returnValues">Determines whether to return the values</param>
        /// <param name="returnUnits">Determines whether to return the units</param>
        /// <param name="dataIds">An array of data ids to search for</param>
        /// <param name="nameFilter">The filter for the names</param>
        /// <param name="valueFilter">The filter for the values</param>
        /// <param name="unitFilter">The filter for the units</param>
        public static string[][] SearchParameters(bool returnIds, bool returnDataIds, bool returnNames, bool returnValues, bool returnUnits,
            int[] dataIds, string nameFilter, string valueFilter, string unitFilter) {
            //Create the list of results
            var results = new List<string[]>();

            //Search the double parameters
            results.AddRange(SearchDoubleParameters(returnIds, returnDataIds, returnNames, returnValues, returnUnits,
                null, dataIds, nameFilter, valueFilter, unitFilter,
                null));

            //Search the integer parameters
            results.AddRange(SearchIntegerParameters(returnIds, returnDataIds, returnNames, returnValues, returnUnits,
                null, dataIds, nameFilter, valueFilter, unitFilter,
                null));

            //Search the string parameters
            results.AddRange(SearchStringParameters(returnIds, returnDataIds, returnNames, returnValues, returnUnits,
                null, dataIds, nameFilter, valueFilter, unitFilter,
                null));

            //Return the results
            return results.ToArray();
        }

        /// <summary>Searches the environment parameters</summary>
        /// <param name="returnIds">Determines whether to return the ids</param>
        /// <param name="returnDataIds">Determines whether to return the data ids</param>
        /// <param name="returnNames">Determines whether to return the names</param>
        /// <param name="returnValues">Determines whether to return the values</param>
        /// <param name="ids">An array of ids to search for</param>
        /// <param name="dataIds">An array of data ids to search for</param>
        /// <param name="nameFilter">The filter for the names</param>
        /// <param name="valueFilter">The filter for the values</param>
        /// <param name="orderBy">The order to place the parameters in
        /// <para>
        /// A positive value indicates ascend while a negitive value indicates descend
        /// </para>
        /// <para>
        /// The sortings occur in the order of the array
        /// </para>
        /// <para>
        /// The values are 1 = id, 2 = data id, 3 = name, 4 = value
        /// </para>
        /// <para>
        /// Use null for no ordering to occur
        /// </para>
        /// </param>
        public static string[][] SearchEnvironment(bool returnIds, bool returnDataIds, bool returnNames, bool returnValues,
            int[] ids, int[] dataIds, string nameFilter, string valueFilter, int[] orderBy) {
            //Create the list of fields
            var allFields = new[] { "par_id", "par_fk", "par_name", "par_value" };

            //Create the return fields
            var returnFields = new List<string>();
            // The environment table has no unit column, so it uses its own Environ.Data layout.
            if (returnIds) returnFields.Add(allFields[(int)Environ.Data.Id]);
            if (returnDataIds) returnFields.Add(allFields[(int)Environ.Data.DataId]);
            if (returnNames) returnFields.Add(allFields[(int)Environ.Data.Name]);
            if (returnValues) returnFields.Add(allFields[(int)Environ.Data.Value]);

            //Create the filter list
            var filters = new List<string>();
            // An empty ids array makes "IN()", which the database rejects.
            if (ids != null) filters.Add(allFields[(int)Environ.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(allFields[(int)Environ.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Environ.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // NULL values compare as '' under IFNULL.
            if (valueFilter != null) filters.Add(@"IFNULL(" + allFields[(int)Environ.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Create the order by descriptions
            var orders = new List<string>();
            // Only codes from -4 to 4, skipping 0, apply here.
            if (orderBy != null && orderBy.Length > 0)
                foreach (var i in orderBy)
                    if (i > 0 && i <= allFields.Length) orders.Add(allFields[i - 1] + @" ASC");
                    else if (i < 0 && i >= -allFields.Length) orders.Add(allFields[-i - 1] + @" DESC");

            //Return the result
            return SqlSelectCommand(returnFields.ToArray(), @"environment_par_list", filters.ToArray(), orders.ToArray(), 0, 0);
        }

        /// <summary>Searches the history parameters</summary>
        /// <param name="returnIds">Determines whether to return the ids</param>
        /// <param name="returnDataIds">Determines whether to return the data ids</param>
        /// <param name="returnValues">Determines whether to return the values</param>
        /// <param name="ids">An array of ids to search for</param>
        /// <param name="dataIds">An array of data ids to search for</param>
        /// <param name="valueFilter">The filter for the values</param>
        /// <param name="orderBy">The order to place the parameters in
        /// <para>
        /// A positive value indicates ascend while a negitive value indicates descend
        /// </para>
        /// <para>
        /// The sortings occur in the order of the array
        /// </para>
        /// <para>
        /// The values are 1 = id, 2 = data id, 3 = value
        /// </para>
        /// <para>
        /// Use null for no ordering to occur
        /// </para>
        /// </param>
        public static string[][] SearchHistory(bool returnIds, bool returnDataIds, bool returnValues,
            int[] ids, int[] dataIds, string valueFilter, int[] orderBy) {
            //Create the list of fields
            var allFields = new[] { "history_id", "history_fk", "history_value" };

            //Create the return fields
            var returnFields = new List<string>();
            // The history table has three columns, so History.Data is used.
            if (returnIds) returnFields.Add(allFields[(int)History.Data.Id]);
            if (returnDataIds) returnFields.Add(allFields[(int)History.Data.DataId]);
            if (returnValues) returnFields.Add(allFields[(int)History.Data.Value]);

            //Create the filter list
            var filters = new List<string>();
            // An empty ids array makes "IN()", which the database rejects.
            if (ids != null) filters.Add(allFields[(int)History.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(allFields[(int)History.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            // IFNULL makes NULL values match an empty or "%" pattern.
            if (valueFilter != null) filters.Add(@"IFNULL(" + allFields[(int)History.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Create the order by descriptions
            var orders = new List<string>();
            // Only codes from -3 to 3, skipping 0, apply here.
            if (orderBy != null && orderBy.Length > 0)
                foreach (var i in orderBy)
                    if (i > 0 && i <= allFields.Length) orders.Add(allFields[i - 1] + @" ASC");
                    else if (i < 0 && i >= -allFields.Length) orders.Add(allFields[-i - 1] + @" DESC");

            //Return the result
            return SqlSelectCommand(returnFields.ToArray(), @"history_list", filters.ToArray(), orders.ToArray(), 0, 0);
        }

        /// <summary>Adds group(s) to the database</summary>
        /// <param name="names">An array of names</param>
        /// <param name="types">An array of types</param>
        /// <param name="notes">An array of notes</param>
        /// <param name="times">An array of times</param>
        public static int AddGroup(string[] names, string[] types, string[] notes, double[] times) {
            //Create an array of values
            var values = new List<string>();

            //Determine the minimum number of groups to add
            var count = new[] { names.Length, types.Length, notes.Length, times.Length }.Min();

            //Loop through the times to write
            for (var i = 0; i < count; i++)
                values.Add(@"'" + names[i].Replace("'", "''") + @"','" +
                           types[i].Replace("'", "''") + @"','" +
                           notes[i].Replace("'", "''") + @"'," +
                           times[i].ToString(CultureInfo.InvariantCulture));

            //Insert the data
            return SqlInsertCommand(@"collection", new[] { "collection_name", "collection_type", "notes", "timestamp" }, values.ToArray());
        }

        /// <summary>Adds content(s) to the database</summary>
        /// <param name="groupId">The group id to add the contents to</param>
        /// <param name="dataLinks">An array of data links</param>
        /// <param name="groupLinks">An array of group links</param>
        public static int AddContents(int groupId, int[] dataLinks, int[] groupLinks) {
            //Create the list of values
            var values = new List<string>();

            //Ensure we have a group id first
            if (groupId > 0) {
                //Determine the minimum number of data sets / groups
                var count = Math.Min(dataLinks.Length, groupLinks.Length);

                //Add the parameters
                for (var i = 0; i < count; i++) values.Add(groupId + @"," + dataLinks[i] + @"," + groupLinks[i]);
            }

            //Write the parameters into the database
            return SqlInsertCommand(@"item_list", new[] { "col_id", "data_link", "collection_link" }, values.ToArray());
        }

        /// <summary>Adds data set(s) to the database</summary>
        /// <param name="names">An array of names</param>
        /// <param name="types">An array of types</param>
        /// <param name="notes">An array of notes</param>
        /// <param name="times">An array of times</param>
        public static int AddData(string[] names, string[] types, string[] notes, double[] times) {
            //Create an array of values
            var values = new List<string>();

            //Determine the minimum number of data sets to add
            var count = new[] { names.Length, types.Length, notes.Length, times.Length }.Min();

            //Loop through the times to write
            for (var i = 0; i < count; i++)
                values.Add(@"'" + names[i].Replace("'", "''") + @"','" +
                           types[i].Replace("'", "''") + @"','" +
                           notes[i].Replace("'", "''") + @"'," +
                           times[i].ToString(CultureInfo.InvariantCulture));

            //Insert the data
            return SqlInsertCommand(@"nmr_data", new[] { "nmr_name", "data_type", "notes", "nmr_timestamp" }, values.ToArray());
        }

        /// <summary>Adds parameter(s) to the database</summary>
        /// <param name="dataId">The data id to add the parameters to</param>
        /// <param name="names">An array of names</param>
        /// <param name="values">An array of values</param>
        /// <param name="units">An array of units</param>
        public static int AddParameters(int dataId, string[] names, double[] values, string[] units) {
            //Create the list of values
            var results = new List<string>();

            //Ensure we have a data seet id first
            if (dataId > 0) {
                //Determine the minimum number of parameters
                var count = new[] { names.Length, values.Length, units.Length }.Min();

                //Add the parameters
                for (var i = 0; i < count; i++)
                    results.Add(dataId + @",'" + names[i].Replace("'", "''") + @"','" + values[i].ToString(CultureInfo.InvariantCulture) + @"','" + units[i].Replace("'", "''") + @"'");
            }

            //Write the parameters into the database
            return SqlInsertCommand(@"double_par_list", new[] { "par_fk", "par_name", "par_value", "par_units" }, results.ToArray());
        }

        /// <summary>Adds parameter(s) to the database</summary>
        /// <param name="dataId">The data id to add the parameters to</param>
        /// <param name="names">An array of names</param>
        /// <param name="values">An array of values</param>
        /// <param name="units">An array of units</param>
        public static int AddParameters(int dataId, string[] names, int[] values, string[] units) {
            //Create the list of values
            var results = new List<string>();

            //Ensure we have a data seet id first
            if (dataId > 0) {
                //Determine the minimum number of parameters
                var count = new[] { names.Length, values.Length, units.Length }.Min();

                //Add the parameters
                for (var i = 0; i < count; i++)
                    results.Add(dataId + @",'" + names[i].Replace("'", "''") + @"'," + values[i] + @",'" + units[i].Replace("'", "''") + @"'");
            }

            //Write the parameters into the database
            return SqlInsertCommand(@"integer_par_list", new[] { "par_fk", "par_name", "par_value", "par_units" }, results.ToArray());
        }

        /// <summary>Adds parameter(s) to the database</summary>
        /// <param name="dataId">The data id to add the parameters to</param>
        /// <param name="names">An array of names</param>
        /// <param name="values">An array of values</param>
        /// <param name="units">An array of units</param>
        public static int AddParameters(int dataId, string[] names, string[] values, string[] units) {
            //Create the list of values
            var results = new List<string>();

            //Ensure we have a data seet id first
            if (dataId > 0) {
                //Determine the minimum number of parameters
                var count = new[] { names.Length, values.Length, units.Length }.Min();

                //Add the parameters
                for (var i = 0; i < count; i++)
                    results.Add(dataId + @",'" + names[i].Replace("'", "''") + @"','" + values[i].Replace("'", "''") + @"','" + units[i].Replace("'", "''") + @"'");
            }

            //Write the parameters into the database
            return SqlInsertCommand(@"string_par_list", new[] { "par_fk", "par_name", "par_value", "par_units" }, results.ToArray());
        }

        /// <summary>Adds environment parameter(s) to the database</summary>
        /// <param name="dataId">The data id to add the parameters to</param>
        /// <param name="names">An array of names</param>
        /// <param name="values">An array of values</param>
        public static int AddEnvironment(int dataId, string[] names, string[] values) {
            //Create the list of values
            var results = new List<string>();

            //Ensure we have a data seet id first
            if (dataId > 0) {
                //Determine the minimum number of parameters
                var count = Math.Min(names.Length, values.Length);

                //Add the parameters
                for (var i = 0; i < count; i++) results.Add(dataId + @",'" + names[i].Replace("'", "''") + @"','" + values[i].Replace("'", "''") + @"'");
            }

            //Write the parameters into the database
            return SqlInsertCommand(@"environment_par_list", new[] { "par_fk", "par_name", "par_value" }, results.ToArray());
        }

        /// <summary>Adds history parameter(s) to the database</summary>
        /// <param name="dataId">The data id to add the parameters to</param>
        /// <param name="values">An array of values</param>
        public static int AddHistory(int dataId, string[] values) {
            //Create the list of values
            var results = new List<string>();

            //Ensure we have a data seet id first
            if (dataId > 0) foreach (var s in values) results.Add(dataId + @",'" + s.Replace("'", "''") + @"'");

            //Write the parameters into the database
            return SqlInsertCommand(@"history_list", new[] { "history_fk", "history_value" }, results.ToArray());
        }

        /// <summary>Updates the groups that match the specified criteria</summary>
        /// <param name="name">The new name or null for no changes</param>
        /// <param name="type">The new type or null for no changes</param>
        /// <param name="note">The new note or null for no changes</param>
        /// <param name="time">The new time or nan for no changes</param>
        /// <param name="ids">The original ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="typeFilter">The original type filter to match</param>
        /// <param name="noteFilter">The original note filter to match</param>
        public static void UpdateGroups(string name, string type, string note, double time,
            int[] ids, string nameFilter, string typeFilter, string noteFilter) {
            //Create the array of original fields
            var origFields = new[] { "collection_id", "collection_name", "collection_type", "notes", "timestamp" };

            //Create the list of changed fields
            var changedFields = new List<string>();
            // Null leaves the column unchanged; to blank a column, pass an empty string.
            if (name != null) changedFields.Add(origFields[(int)Group.Data.Name] + @"='" + name.Replace(@"'", @"''") + @"'");
            if (type != null) changedFields.Add(origFields[(int)Group.Data.Type] + @"='" + type.Replace(@"'", @"''") + @"'");
            if (note != null) changedFields.Add(origFields[(int)Group.Data.Note] + @"='" + note.Replace(@"'", @"''") + @"'");
            // NaN marks the time as unchanged, so NaN itself can never be stored through this
            // call.
            if (!double.IsNaN(time)) changedFields.Add(origFields[(int)Group.Data.Time] + @"=" + time.ToString(CultureInfo.InvariantCulture));

            //Create the filter list
            var filters = new List<string>();
            // With no filters the UPDATE has no WHERE clause and changes every group.
            if (ids != null) filters.Add(origFields[(int)Group.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            // Old values are matched by LIKE patterns.
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Group.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (typeFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Group.Data.Type] + @",'') LIKE '" + typeFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (noteFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Group.Data.Note] + @",'') LIKE '" + noteFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Update the data
            SqlUpdateCommand(@"collection", changedFields.ToArray(), filters.ToArray());
        }

        /// <summary>Updates the contents that match the specified criteria</summary>
        /// <param name="groupId">The new group id or 0 (or less) for no changes</param>
        /// <param name="dataLink">The data link or 0 (0 or less) for no changes</param>
        /// <param name="groupLink">The group link or 0 (0 or less) for no changes</param>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataLinks">The original data links to match</param>
        /// <param name="groupLinks">The original group links to match</param>
        public static void UpdateContents(int groupId, int dataLink, int groupLink,
            int[] ids, int[] dataLinks, int[] groupLinks) {
            //Create the array of original fields
            var origFields = new[] { "item_id", "col_id", "data_link", "collection_link" };

            //Create the list of changed fields
            var changedFields = new List<string>();
            // Values of zero or less mean no change, so no link can be set to 0 here.
            if (groupId > 0) changedFields.Add(origFields[(int)Contents.Data.Collection] + @"=" + groupId);
            if (dataLink > 0) changedFields.Add(origFields[(int)Contents.Data.DataLink] + @"=" + dataLink);
            if (groupLink > 0) changedFields.Add(origFields[(int)Contents.Data.GroupLink] + @"=" + groupLink);

            //Create the filter list
            var filters = new List<string>();
            if (ids != null) filters.Add(origFields[(int)Contents.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            // If every filter is null, the UPDATE has no WHERE and changes every contents row.
            if (dataLinks != null) filters.Add(origFields[(int)Contents.Data.DataLink] + " IN(" + string.Join(@",", dataLinks) + ")");
            if (groupLinks != null) filters.Add(origFields[(int)Contents.Data.GroupLink] + " IN(" + string.Join(@",", groupLinks) + ")");

            //Update the data
            SqlUpdateCommand(@"item_list", changedFields.ToArray(), filters.ToArray());
        }

        /// <summary>Updates the data sets that match the specified criteria</summary>
        /// <param name="name">The new name or null for no changes</param>
        /// <param name="type">The new type or null for no changes</param>
        /// <param name="note">The new note or null for no changes</param>
        /// <param name="time">The new time or nan for no changes</param>
        /// <param name="ids">The original ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="typeFilter">The original type filter to match</param>
        /// <param name="noteFilter">The original note filter to match</param>
        public static void UpdateData(string name, string type, string note, double time,
            int[] ids, string nameFilter, string typeFilter, string noteFilter) {
            //Create the array of original fields
            var origFields = new[] { "data_id", "nmr_name", "data_type", "notes", "nmr_timestamp" };

            //Create the list of changed fields
            var changedFields = new List<string>();
            if (name != null) changedFields.Add(origFields[(int)Data.Name] + @"='" + name.Replace(@"'", @"''") + @"'");
            if (type != null) changedFields.Add(origFields[(int)Data.Type] + @"='" + type.Replace(@"'", @"''") + @"'");
            if (note != null) changedFields.Add(origFields[(int)Data.Note] + @"='" + note.Replace(@"'", @"''") + @"'");
            // NaN leaves the timestamp unchanged.
            if (!double.IsNaN(time)) changedFields.Add(origFields[(int)Data.Time] + @"=" + time.ToString(CultureInfo.InvariantCulture));

            //Create the filter list
            var filters = new List<string>();
            // With no filters every data set is updated.
            if (ids != null) filters.Add(origFields[(int)Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (typeFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Data.Type] + @",'') LIKE '" + typeFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (noteFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Data.Note] + @",'') LIKE '" + noteFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Update the data
            SqlUpdateCommand(@"nmr_data", changedFields.ToArray(), filters.ToArray());
        }

        /// <summary>Updates a double parameter that matches the specified criteria</summary>
        /// <param name="dataId">The set data id or 0 (or less) for no changes</param>
        /// <param name="name">The new name or null for no changes</param>
        /// <param name="value">The new value or null for no changes</param>
        /// <param name="unit">The new unit or no for no changes</param>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        /// <param name="unitFilter">The original unit filter to match</param>
        public static void UpdateDoubleParameters(int dataId, string name, string value, string unit,
            int[] ids, int[] dataIds, string nameFilter, string valueFilter, string unitFilter) {
            //Create the array of original fields
            var origFields = new[] { "par_id", "par_fk", "par_name", "par_value", "par_units" };

            //Create the list of changed fields
            var changedFields = new List<string>();
            // A dataId of zero or less leaves the parent link unchanged.
            if (dataId > 0) changedFields.Add(origFields[(int)Parameters.Data.DataId] + @"=" + dataId);
            if (name != null) changedFields.Add(origFields[(int)Parameters.Data.Name] + @"='" + name.Replace(@"'", @"''") + @"'");
            // The value is written as a quoted string, and SQLite's column affinity decides how it
            // is stored.
            if (value != null) changedFields.Add(origFields[(int)Parameters.Data.Value] + @"='" + value.Replace(@"'", @"''") + @"'");
            if (unit != null) changedFields.Add(origFields[(int)Parameters.Data.Unit] + @"='" + unit.Replace(@"'", @"''") + @"'");

            //Create the filter list
            var filters = new List<string>();
            // With no filters every double parameter is updated.
            if (ids != null) filters.Add(origFields[(int)Parameters.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)Parameters.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Filters are joined with AND.
            if (unitFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Unit] + @",'') LIKE '" + unitFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Update the data
            SqlUpdateCommand(@"double_par_list", changedFields.ToArray(), filters.ToArray());
        }

        /// <summary>Updates an integer parameter that matches the specified criteria</summary>
        /// <param name="dataId">The set data id or 0 (or less) for no changes</param>
        /// <param name="name">The new name or null for no changes</param>
        /// <param name="value">The new value or null for no changes</param>
        /// <param name="unit">The new unit or no for no changes</param>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        /// <param name="unitFilter">The original unit filter to match</param>
        public static void UpdateIntegerParameters(int dataId, string name, string value, string unit,
            int[] ids, int[] dataIds, string nameFilter, string valueFilter, string unitFilter) {
            //Create the array of original fields
            var origFields = new[] { "par_id", "par_fk", "par_name", "par_value", "par_units" };

            //Create the list of changed fields
            var changedFields = new List<string>();
            // A dataId of zero or less leaves par_fk unchanged.
            if (dataId > 0) changedFields.Add(origFields[(int)Parameters.Data.DataId] + @"=" + dataId);
            if (name != null) changedFields.Add(origFields[(int)Parameters.Data.Name] + @"='" + name.Replace(@"'", @"''") + @"'");
            // The value is quoted as text, and INTEGER affinity converts it where it can.
            if (value != null) changedFields.Add(origFields[(int)Parameters.Data.Value] + @"='" + value.Replace(@"'", @"''") + @"'");
            if (unit != null) changedFields.Add(origFields[(int)Parameters.Data.Unit] + @"='" + unit.Replace(@"'", @"''") + @"'");

            //Create the filter list
            var filters = new List<string>();
            // With no filters every integer parameter is updated.
            if (ids != null) filters.Add(origFields[(int)Parameters.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)Parameters.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Filters are joined with AND.
            if (unitFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Unit] + @",'') LIKE '" + unitFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Update the data
            SqlUpdateCommand(@"integer_par_list", changedFields.ToArray(), filters.ToArray());
        }

        /// <summary>Updates a string parameter that matches the specified criteria</summary>
        /// <param name="dataId">The set data id or 0 (or less) for no changes</param>
        /// <param name="name">The new name or null for no changes</param>
        /// <param name="value">The new value or null for no changes</param>
        /// <param name="unit">The new unit or no for no changes</param>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        /// <param name="unitFilter">The original unit filter to match</param>
        public static void UpdateStringParameters(int dataId, string name, string value, string unit,
            int[] ids, int[] dataIds, string nameFilter, string valueFilter, string unitFilter) {
            //Create the array of original fields
            var origFields = new[] { "par_id", "par_fk", "par_name", "par_value", "par_units" };

            //Create the list of changed fields
            var changedFields = new List<string>();
            // A dataId of zero or less leaves par_fk unchanged.
            if (dataId > 0) changedFields.Add(origFields[(int)Parameters.Data.DataId] + @"=" + dataId);
            if (name != null) changedFields.Add(origFields[(int)Parameters.Data.Name] + @"='" + name.Replace(@"'", @"''") + @"'");
            // Quotes in the value are doubled.
            if (value != null) changedFields.Add(origFields[(int)Parameters.Data.Value] + @"='" + value.Replace(@"'", @"''") + @"'");
            if (unit != null) changedFields.Add(origFields[(int)Parameters.Data.Unit] + @"='" + unit.Replace(@"'", @"''") + @"'");

            //Create the filter list
            var filters = new List<string>();
            // With no filters every string parameter is updated.
            if (ids != null) filters.Add(origFields[(int)Parameters.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)Parameters.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Filters are joined with AND.
            if (unitFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Unit] + @",'') LIKE '" + unitFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Update the data
            SqlUpdateCommand(@"string_par_list", changedFields.ToArray(), filters.ToArray());
        }

        /// <summary>Updates any parameter that matches the specified criteria</summary>
        /// <param name="dataId">The set data id or 0 (or less) for no changes</param>
        /// <param name="name">The new name or null for no changes</param>
        /// <param name="value">The new value or null for no changes</param>
        /// <param name="unit">The new unit or no for no changes</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        /// <param name="unitFilter">The original unit filter to match</param>
        public static void UpdateParameters(int dataId, string name, string value, string unit,
            int[] dataIds, string nameFilter, string valueFilter, string unitFilter) {
            //Update the other parameter types
            UpdateDoubleParameters(dataId, name, value, unit, null, dataIds, nameFilter, valueFilter, unitFilter);
            // The same change and filters go to all three parameter tables, so a matching name is
            // changed in every table where it appears.
            UpdateIntegerParameters(dataId, name, value, unit, null, dataIds, nameFilter, valueFilter, unitFilter);
            // Each call opens its own connection, so there is no transaction joining the three;
            // one can fail while the others still apply.
            UpdateStringParameters(dataId, name, value, unit, null, dataIds, nameFilter, valueFilter, unitFilter);
        }

        /// <summary>Updates an environment parameter that matches the specified criteria</summary>
        /// <param name="dataId">The set data id or 0 (or less) for no changes</param>
        /// <param name="name">The new name or null for no changes</param>
        /// <param name="value">The new value or null for no changes</param>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        public static void UpdateEnvironment(int dataId, string name, string value,
            int[] ids, int[] dataIds, string nameFilter, string valueFilter) {
            //Create the array of original fields
            var origFields = new[] { "par_id", "par_fk", "par_name", "par_value" };

            //Create the list of changed fields
            var changedFields = new List<string>();
            // A dataId of zero or less leaves par_fk unchanged.
            if (dataId > 0) changedFields.Add(origFields[(int)Environ.Data.DataId] + @"=" + dataId);
            if (name != null) changedFields.Add(origFields[(int)Environ.Data.Name] + @"='" + name.Replace(@"'", @"''") + @"'");
            // A null value leaves the column unchanged.
            if (value != null) changedFields.Add(origFields[(int)Environ.Data.Value] + @"='" + value.Replace(@"'", @"''") + @"'");

            //Create the filter list
            var filters = new List<string>();
            // With no filters every environment row is updated.
            if (ids != null) filters.Add(origFields[(int)Environ.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)Environ.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Environ.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Filters are joined with AND.
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Environ.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Update the environment parameters
            SqlUpdateCommand(@"environment_par_list", changedFields.ToArray(), filters.ToArray());
        }

        /// <summary>Updates a history entry that matches the specified criteria</summary>
        /// <param name="dataId">The set data id or 0 (or less) for no changes</param>
        /// <param name="item">The new item or null for no changes</param>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="valueFilter">The original item filter to match</param>
        public static void UpdateHistory(int dataId, string item,
            int[] ids, int[] dataIds, string valueFilter) {
            //Create the array of original fields
            var origFields = new[] { "history_id", "history_fk", "history_value" };

            //Create the list of changed fields
            var changedFields = new List<string>();
            // A dataId of zero or less leaves history_fk unchanged.
            if (dataId > 0) changedFields.Add(origFields[(int)History.Data.DataId] + @"=" + dataId);
            // A null item leaves history_value unchanged.
            if (item != null) changedFields.Add(origFields[(int)History.Data.Value] + @"='" + item.Replace(@"'", @"''") + @"'");

            //Create the filter list
            var filters = new List<string>();
            // With no filters every history row is updated.
            if (ids != null) filters.Add(origFields[(int)History.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)History.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            // NULL values compare as '' under IFNULL.
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)History.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Update the history parameters
            SqlUpdateCommand(@"history_list", changedFields.ToArray(), filters.ToArray());
        }

        /// <summary>Deletes group(s) that match the given criteria</summary>
        /// <param name="ids">The original ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="typeFilter">The original type filter to match</param>
        /// <param name="noteFilter">The original note filter to match</param>
        public static void DeleteGroups(int[] ids, string nameFilter, string typeFilter, string noteFilter) {
            //Create the array of original fields
            var origFields = new[] { "collection_id", "collection_name", "collection_type", "notes", "timestamp" };

            //Create the filter list
            var filters = new List<string>();
            // With all filters null the DELETE has no WHERE and removes every group.
            if (ids != null) filters.Add(origFields[(int)Group.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            // Only the group rows go; item_list rows that point at them stay.
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Group.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (typeFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Group.Data.Type] + @",'') LIKE '" + typeFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (noteFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Group.Data.Note] + @",'') LIKE '" + noteFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Delete the data
            SqlDeleteCommand(@"collection", filters.ToArray());
        }

        /// <summary>Deletes content(s) that match the given criteria</summary>
        /// <param name="ids">The original ids to match</param>
        /// <param name="groupIds">The original group ids to match</param>
        /// <param name="dataLinks">The original data links to match</param>
        /// <param name="groupLinks">The original group links to match</param>
        public static void DeleteContents(int[] ids, int[] groupIds, int[] dataLinks, int[] groupLinks) {
            //Create the array of original fields
            var origFields = new[] { "item_id", "col_id", "data_link", "collection_link" };

            //Create the filter list
            var filters = new List<string>();
            // With all filters null every contents row is deleted.
            if (ids != null) filters.Add(origFields[(int)Contents.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (groupIds != null) filters.Add(origFields[(int)Contents.Data.Collection] + " IN(" + string.Join(@",", groupIds) + ")");
            if (dataLinks != null) filters.Add(origFields[(int)Contents.Data.DataLink] + " IN(" + string.Join(@",", dataLinks) + ")");
            // Filters are joined with AND.
            if (groupLinks != null) filters.Add(origFields[(int)Contents.Data.GroupLink] + " IN(" + string.Join(@",", groupLinks) + ")");

            //Delete the data
            SqlDeleteCommand(@"item_list", filters.ToArray());
        }

        /// <summary>Deletes data set(s) that match the given criteria</summary>
        /// <param name="ids">The original ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="typeFilter">The original type filter to match</param>
        /// <param name="noteFilter">The original note filter to match</param>
        public static void DeleteData(int[] ids, string nameFilter, string typeFilter, string noteFilter) {
            //Create the array of original fields
            var origFields = new[] { "data_id", "nmr_name", "data_type", "notes", "nmr_timestamp" };

            //Create the filter list
            var filters = new List<string>();
            // With all filters null every data set is deleted; its parameters, environment and
            // history rows remain.
            if (ids != null) filters.Add(origFields[(int)Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (typeFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Data.Type] + @",'') LIKE '" + typeFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Filters are joined with AND.
            if (noteFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Data.Note] + @",'') LIKE '" + noteFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Delete the data
            SqlDeleteCommand(@"nmr_data", filters.ToArray());
        }

        /// <summary>Deletes parameter(s) that match the given criteria</summary>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        /// <param name="unitFilter">The original unit filter to match</param>
        public static void DeleteDoubleParameters(int[] ids, int[] dataIds, string nameFilter, string valueFilter, string unitFilter) {
            //Create the array of original fields
            var origFields = new[] { "par_id", "par_fk", "par_name", "par_value", "par_units" };

            //Create the filter list
            var filters = new List<string>();
            // With all filters null the table is emptied.
            if (ids != null) filters.Add(origFields[(int)Parameters.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)Parameters.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Filters are joined with AND.
            if (unitFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Unit] + @",'') LIKE '" + unitFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Delete the data
            SqlDeleteCommand(@"double_par_list", filters.ToArray());
        }

        /// <summary>Deletes parameter(s) that match the given criteria</summary>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        /// <param name="unitFilter">The original unit filter to match</param>
        public static void DeleteIntegerParameters(int[] ids, int[] dataIds, string nameFilter, string valueFilter, string unitFilter) {
            //Create the array of original fields
            var origFields = new[] { "par_id", "par_fk", "par_name", "par_value", "par_units" };

            //Create the filter list
            var filters = new List<string>();
            // With all filters null the table is emptied.
            if (ids != null) filters.Add(origFields[(int)Parameters.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)Parameters.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Filters are joined with AND.
            if (unitFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Unit] + @",'') LIKE '" + unitFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Delete the data
            SqlDeleteCommand(@"integer_par_list", filters.ToArray());
        }

        /// <summary>Deletes parameter(s) that match the given criteria</summary>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        /// <param name="unitFilter">The original unit filter to match</param>
        public static void DeleteStringParameters(int[] ids, int[] dataIds, string nameFilter, string valueFilter, string unitFilter) {
            //Create the array of original fields
            var origFields = new[] { "par_id", "par_fk", "par_name", "par_value", "par_units" };

            //Create the filter list
            var filters = new List<string>();
            // With all filters null the table is emptied.
            if (ids != null) filters.Add(origFields[(int)Parameters.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)Parameters.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Filters are joined with AND.
            if (unitFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Parameters.Data.Unit] + @",'') LIKE '" + unitFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Delete the data
            SqlDeleteCommand(@"string_par_list", filters.ToArray());
        }

        /// <summary>Deletes parameter(s) that match the given criteria</summary>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        /// <param name="unitFilter">The original unit filter to match</param>
        public static void DeleteParameters(int[] dataIds, string nameFilter, string valueFilter, string unitFilter) {
            //Delete the other parameter types
            DeleteDoubleParameters(null, dataIds, nameFilter, valueFilter, unitFilter);
            // With all filters null this empties all three parameter tables.
            DeleteIntegerParameters(null, dataIds, nameFilter, valueFilter, unitFilter);
            // Each table is deleted from in its own command, with no transaction across them.
            DeleteStringParameters(null, dataIds, nameFilter, valueFilter, unitFilter);
        }

        /// <summary>Deletes environment parameter(s) that match the given criteria</summary>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="nameFilter">The original name filter to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        public static void DeleteEnvironment(int[] ids, int[] dataIds, string nameFilter, string valueFilter) {
            //Create the array of original fields
            var origFields = new[] { "par_id", "par_fk", "par_name", "par_value" };

            //Create the filter list
            var filters = new List<string>();
            // With all filters null the table is emptied.
            if (ids != null) filters.Add(origFields[(int)Environ.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)Environ.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            if (nameFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Environ.Data.Name] + @",'') LIKE '" + nameFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");
            // Filters are joined with AND.
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)Environ.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Delete the data
            SqlDeleteCommand(@"environment_par_list", filters.ToArray());
        }

        /// <summary>Deletes history entries that match the given criteria</summary>
        /// <param name="ids">The original ids to match</param>
        /// <param name="dataIds">The original data ids to match</param>
        /// <param name="valueFilter">The original value filter to match</param>
        public static void DeleteHistory(int[] ids, int[] dataIds, string valueFilter) {
            //Create the array of original fields
            var origFields = new[] { "history_id", "history_fk", "history_value" };

            //Create the filter list
            var filters = new List<string>();
            // With all filters null the history table is emptied.
            if (ids != null) filters.Add(origFields[(int)History.Data.Id] + " IN(" + string.Join(@",", ids) + ")");
            if (dataIds != null) filters.Add(origFields[(int)History.Data.DataId] + " IN(" + string.Join(@",", dataIds) + ")");
            // Filters are joined with AND.
            if (valueFilter != null) filters.Add(@"IFNULL(" + origFields[(int)History.Data.Value] + @",'') LIKE '" + valueFilter.Replace(@"'", @"''") + @"' ESCAPE '\'");

            //Delete the data
            SqlDeleteCommand(@"history_list", filters.ToArray());
        }

        /// <summary>Executes an SQL statment</summary>
        /// <param name="command">The command to execute</param>
        private static string[][] SQLCommand(string command) {
            //Create the list to return
            var list = new List<string[]>();

            //Execute the SQL command
            using (var connection = new SQLiteConnection(@"Data Source=" + Path.Combine(DatabaseLocation, @"AMR.DB"))) using (var sqlCommand = new SQLiteCommand(command, connection)) {
                //Execute the command
                try {
                    // Each command opens and disposes its own connection, so there is no state or
                    // transaction kept between calls.
                    connection.Open();
                    // Rows of every statement in the text are read, which lets INSERT followed by
                    // SELECT last_insert_rowid() return the new id.
                    using (var reader = sqlCommand.ExecuteReader()) while (reader.Read()) {
                        var result = new List<string>();
                        // Every value is turned into a string; a NULL becomes an empty string, so
                        // callers parse the text themselves.
                        for (var i = 0; i < reader.FieldCount; i++) result.Add(reader.GetValue(i).ToString());
                        // Rows come out with columns in the same order as the SELECT list.
                        list.Add(result.ToArray());
                    }
                }
                //Give details about the SQL exception
                catch (SQLiteException ex) {
                    // Only SQLiteException is caught; other exceptions reach the caller.
                    var message = @"Connection: """ + connection.ConnectionString + @"""" + "\n\nCommand: \"" +
                                  sqlCommand.CommandText + @"""" + "\n\nMessage: " + ex.Message;
                    // Errors show a blocking dialog and leave whatever rows were read before the
                    // failure, often none.
                    MessageBox.Show(message, @"Accessing database");
                }

                //Return the result
                return list.ToArray();
            }
        }

        /// <summary>Creates a table in the database</summary>
        /// <param name="table">The name of the table</param>
        /// <param name="fields">An array of fields in the format "columnname columntype"</param>
        private static void SqlCreateTableCommand(string table, IEnumerable<string> fields) {
            //Format and run the command
            SQLCommand(@"CREATE TABLE IF NOT EXISTS " + table + @" (" + string.Join(@",", fields) + @");");
        }

        /// <summary>Creates the group table</summary>
        private static void CreateGroups() {
            //Create the collection table
            SqlCreateTableCommand(@"collection", new[] {
				"collection_id INTEGER PRIMARY KEY",
				"collection_name VARCHAR (128)",
				"collection_type VARCHAR (32)",
				"notes VARCHAR (1024)",
				"timestamp DOUBLE PRECISION"
			});
        }

        /// <summary>Creates the contents table</summary>
        private static void CreateContents() {
            //Create the item_list table
            SqlCreateTableCommand(@"item_list", new[] {
				"item_id INTEGER PRIMARY KEY",
				"col_id INTEGER",
				"data_link INTEGER",
				"series_link INTEGER",
				"collection_link INTEGER"
			});
        }

        /// <summary>Creates the data table</summary>
        private static void CreateData() {
            //Create the data table
            SqlCreateTableCommand(@"nmr_data", new[] {
				"data_id INTEGER PRIMARY KEY",
				"nmr_name VARCHAR (128)",
				"notes VARCHAR (1024)",
				"version INTEGER",
				"data_type VARCHAR (32)",
				"file_type VARCHAR (32)",
				"nmr_timestamp DOUBLE PRECISION",
				"data_cs INTEGER"
			});
        }

        /// <summary>Creates the double parametrs table</summary>
        private static void CreateDoubleParameters() {
            //Create the double_par_list table
            SqlCreateTableCommand(@"double_par_list", new[] {
				"par_id INTEGER PRIMARY KEY",
				"par_name VARCHAR (32)",
				"par_value DOUBLE PRECISION",
				"par_units VARCHAR (32)",
				"par_fk INTEGER"
			});
        }

        /// <summary>Creates the integer parameters table</summary>
        private static void CreateIntegerParameters() {
            //Create the integer_par_list table
            SqlCreateTableCommand(@"integer_par_list", new[] {
				"par_id INTEGER PRIMARY KEY",
				"par_name VARCHAR (32)",
				"par_value INTEGER",
				"par_units VARCHAR (32)",
				"par_fk INTEGER"
			});
        }

        /// <summary>Creates the string parameters table</summary>
        private static void CreateStringParameters() {
            //Create the string_par_list table
            SqlCreateTableCommand(@"string_par_list", new[] {
				"par_id INTEGER PRIMARY KEY",
				"par_name VARCHAR (32)",
				"par_value VARCHAR (1024)",
				"par_units VARCHAR (32)",
				"par_fk INTEGER"
			});
        }

        /// <summary>Creates the environment parameters table</summary>
        private static void CreateEnvironment() {
            //Create the environment_par_list table
            SqlCreateTableCommand(@"environment_par_list", new[] {
				"par_id INTEGER PRIMARY KEY",
				"par_name VARCHAR (32)",
				"par_value VARCHAR (1024)",
				"par_fk INTEGER"
			});
        }

        /// <summary>Creates the history table</summary>
        private static void CreateHistory() {
            //Create the history_list table
            SqlCreateTableCommand(@"history_list", new[] {
				"history_id INTEGER PRIMARY KEY",
				"history_value VARCHAR (1024)",
				"history_fk INTEGER"
			});
        }

        /// <summary>Create an index in the database</summary>
        /// <param name="index">The name of the index</param>
        /// <param name="table">The name of the table</param>
        /// <param name="field">The field to index</param>
        private static void SqlCreateIndexCommand(string index, string table, string field) {
            // IF NOT EXISTS makes running this again harmless.
            SQLCommand("CREATE INDEX IF NOT EXISTS " + index + " ON " + table + " (" + field + ");");
        }

        /// <summary>Creates the double parameters index</summary>
        private static void CreateDoubleParametersIndex() {
            // Indexing par_fk speeds the lookups by data id that the parameter searches use.
            SqlCreateIndexCommand(@"double_idx", @"double_par_list", @"par_fk");
        }

        /// <summary>Creates the integer parameters index</summary>
        private static void CreateIntegerParametersIndex() {
            // This index serves the dataIds filter.
            SqlCreateIndexCommand(@"integer_idx", @"integer_par_list", @"par_fk");
        }

        /// <summary>Creates the string parameters index</summary>
        private static void CreateStringParametersIndex() {
            // This index serves the dataIds filter.
            SqlCreateIndexCommand(@"string_idx", @"string_par_list", @"par_fk");
        }

        /// <summary>Creates and runs an SQL select command</summary>
        /// <param name="fields">An array of fields to request</param>
        /// <param name="table">The database to search</param>
        /// <param name="filters">An array of filters to reduce the results to the required selection or
        /// null to ignore filters</param>
        /// <param name="orderBy">An array of fields to order by ("block asc, col desc") or null for no
        /// order by clause</param>
        /// <param name="limit">Not used</param>
        /// <param name="offset">Not used</param>
        /// <returns>An array of arrays where each entry has the fields in the order they were given, empty
        /// for errors</returns>
        private static string[][] SqlSelectCommand(string[] fields, string table, string[] filters,
                                string[] orderBy, int limit, int offset) {
            //Create the command and return the command
            return SQLCommand(@"SELECT " + string.Join(@",", fields) + @" FROM " + table +
                              (filters != null && filters.Length > 0 ? @" WHERE " + string.Join(@" AND ", filters) : string.Empty) +
                              (orderBy != null && orderBy.Length > 0 ? @" ORDER BY " + string.Join(@",", orderBy) : string.Empty) + @";");
        }

        /// <summary>Creates and runs an SQL insert command</summary>
        /// <param name="table">The database to insert to</param>
        /// <param name="columns">An array of columns to insert</param>
        /// <param name="values">The values to insert</param>
        /// <returns>The id of the last inserted row or 0 if it could not be read</returns>
        private static int SqlInsertCommand(string table, IEnumerable<string> columns, IEnumerable<string> values) {
            //Create the result
            var result = SQLCommand(@"INSERT INTO " + table + @" (" + string.Join(@",", columns) + @") VALUES " +
                                    string.Join(@",", values.Select(s => @"(" + s + @")")) + @"; SELECT last_insert_rowid();");

            //Attempt to get the number we inserted
            return result.Length > 0 && result[0].Length > 0 ? result[0][0].Parse(0) : 0;
        }

        /// <summary>Creates and runs an SQL update command</summary>
        /// <param name="table">The database to update</param>
        /// <param name="fields">An array of columns to change in the format "columnname = 'value'"</param>
        /// <param name="filters">An array of filters to reduce the results to the required selection or
        /// null to ignore filters</param>
        private static void SqlUpdateCommand(string table, IEnumerable<string> fields, IEnumerable<string> filters) {
            //Create the command and run the command
            SQLCommand(@"UPDATE " + table + @" SET " + string.Join(@",", fields) +
                       (filters != null && filters.Count() > 0 ? @" WHERE " + string.Join(@" AND ", filters) : string.Empty) + @";");
        }

        /// <summary>Creates and runs an SQL delete command</summary>
        /// <param name="table">The database to delete from</param>
        /// <param name="filters">An array of filters to reduce the results to the required selection or
        /// null to ignore filters</param>
        private static void SqlDeleteCommand(string table, IEnumerable<string> filters) {
            //Create the command and run the command
            SQLCommand(@"DELETE FROM " + table + (filters != null && filters.Count() > 0
                                                     ? @" WHERE " + string.Join(@" AND ", filters)
                                                     : string.Empty) +
                       @";");
        }

        /// <summary>Gets all the data points from the specified data set</summary>
        /// <param name="dataSetId">The data set id to get from</param>
        /// <returns>An array of triples (X, A, B)</returns>
        public static Tuple<double, double, double>[] GetData(int dataSetId) {
            //Write the database name
            AMR_DatabaseName(new StringBuilder(DatabaseLocation));

            //Get the size of the data set
            int size;
            // A negative return means failure, and the code then falls through to an empty array.
            if (AMR_GetDataSize(dataSetId, out size) >= 0) {
                //Create the arrays to hold the data
                var A = new double[size];
                // The three buffers are sized by the caller, and the native call fills them up to
                // size.
                var B = new double[size];
                // X becomes Item1 of each tuple, and A and B become Item2 and Item3.
                var X = new double[size];

                //Read the data from the array
                if (AMR_GetData(dataSetId, A, B, X, size) == size)
                    //Return the formulated array
                    return X.Select((x, i) => Tuple.Create(x, A[i], B[i])).ToArray();
            }

            // Failure and a short read both give an empty array, so the two cannot be told apart.
            return new Tuple<double, double, double>[0];
        }

        /// <summary>Saves the given data as a new NMR dataset</summary>
        /// <param name="data">The data to save</param>
        /// <param name="name">The name of the data</param>
        /// <param name="notes">The notes about the data</param>
        /// <returns>The id of the dataset</returns>
        public static int SaveDataToDatabase(Tuple<double, double, double>[] data, string name, string notes) {
            //Write the database name
            AMR_DatabaseName(new StringBuilder(DatabaseLocation));

            //Get the id of the newly created database
            var index = AMR_SaveDataToDatabase(name, notes, 0,
                data.Select(t => t.Item2).ToArray(), data.Select(t => t.Item3).ToArray(), data.Select(t => t.Item1).ToArray(),
                data.Length);

            //Update the details to NMR
            UpdateData(null, @"NMR", null, double.NaN, new[] { index }, null, null, null);

            //Return the id
            return index;
        }
    }
}
