using System.Collections.Generic;
using System.Linq;

namespace Deep {
    public static partial class Database {
        /// <summary>The columns of nmr_data, in the order of their field lists</summary>
        private enum Data { Id, Name, Type, Note, Time }

        /// <summary>The columns of collection</summary>
        private static class Group { public enum Data { Id, Name, Type, Note, Time } }

        /// <summary>The columns of item_list</summary>
        private static class Contents { public enum Data { Id, Collection, DataLink, GroupLink } }

        /// <summary>The columns of the double, integer and string parameter tables</summary>
        private static class Parameters { public enum Data { Id, DataId, Name, Value, Unit } }

        /// <summary>The columns of the environment table</summary>
        private static class Environ { public enum Data { Id, DataId, Name, Value } }

        /// <summary>The columns of the history table</summary>
        private static class History { public enum Data { Id, DataId, Value } }

        /// <summary>Gets all the group ids that don't contain any other group ids</summary>
        /// <param name="id">The id of the group</param>
        /// <returns>An array of group ids</returns>
        public static int[] GetDataOnlyGroups(int id) {
            // Collects every group at the bottom of the tree under id; if id has no group links,
            // the result is just id itself.
            var collectionsWithData = new List<int>();
            GetBottomLevelCollections(id, new List<int>(), collectionsWithData);

            // A group reached through two branches is added once per branch, so it is listed once
            // here.
            return collectionsWithData.Distinct().ToArray();
        }

        /// <summary>Recurses through a group graph determining the collections with just data beneath them</summary>
        /// <param name="id">The group id</param>
        /// <param name="alreadyChecked">An array of ids already checked</param>
        /// <param name="result">A list of result ids to append to</param>
        private static void GetBottomLevelCollections(int id, List<int> alreadyChecked, List<int> result) {
            //Respond only with the group id of collection links
            var searchResult = SearchContents(false, false, false, true, null, new[] { id }, null, null, new[] { 4 });

            //Get the group ids
            var ids = searchResult.Select(s => s[0].Parse(0)).Where(i => i > 0).ToArray();
            // Rows with an empty or non-numeric collection_link parse to 0 and are dropped, so a
            // group holding only data links counts as bottom level.
            if (ids.Length > 0)
            {
                //Add to the checked list
                alreadyChecked.Add(id);

                //Loop through the ids that need to be checked
                foreach (var childId in ids)
                    //If not already checked recrease through the branch
                    if (!alreadyChecked.Contains(childId)) GetBottomLevelCollections(childId, alreadyChecked, result);

                //Remove this id from the already checked list to allow the id to be checked on another branch
                alreadyChecked.RemoveAt(alreadyChecked.Count - 1);
            }
            else result.Add(id);
        }
    }
}
