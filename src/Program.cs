/*
 * Deletes description records whose transaction id has no entry among the transactions, or whose
 * item number differs from that transaction's item number. Main loads both id-to-item-number
 * collections and gathers the ids to remove into one set. It then deletes them in a single call
 * and prints timestamped progress to the console. Any exception is printed rather than rethrown,
 * and the program waits for Enter before it exits.
 */
using System;
using System.Linq;
using APS.Data.ViewModels.IRows.Lists;
using APS.Objects.ParadoxTables;
using APS.Utilities;

namespace FixDescriptions
{
    internal class Program
    {
        /// <summary>
        /// Both item numbers go through RemoveNonAlphaNumericCharacters before comparing, and the
        /// string equality is ordinal and case-sensitive.
        /// </summary>
        private static bool SameItemNumbers(string itemNumA, string itemNumB)
        {
            string a = Functions.RemoveNonAlphaNumericCharacters(itemNumA);
            string b = Functions.RemoveNonAlphaNumericCharacters(itemNumB);
            return a == b;
        }

        private static void Write(string output)
        {
            Console.WriteLine(string.Format("{0} - {1}", Functions.FormattedDateTimeStampString, output));
        }

        private static void Main(string[] args)
        {
            // These are fixed locals: setting the first two false skips that check, and setting
            // the third false only silences the per-id lines.
            bool deleteIfNotInTransactions = true;
            bool deleteIfDifferentItemNumbers = true;
            bool showDeletedTransactionIDs = true;

            Write("Fix Descriptions start.");

            try
            {
                // The connection object is disposed when this block ends, including when an
                // exception leaves it for the catch below.
                using (new DatabaseConnection())
                {
                    Write("Opened database.");
                    var tranIdItemNums = TransactionList.GetIdsAndItemNumbers();
                    var descriptions = DescriptionList.GetTranIdsAndItemNumbers();
                    // A set, so an id flagged by both checks is deleted and counted once.
                    var tranIdsToDelete = new System.Collections.Generic.HashSet<int>();
                    if (deleteIfNotInTransactions)
                    {
                        // Keeps the description ids that have no matching transaction id.
                        var descriptionTranIds = descriptions.Keys.Except(tranIdItemNums.Keys).ToList();
                        foreach (int descriptionTranId in descriptionTranIds)
                        {
                            tranIdsToDelete.Add(descriptionTranId);
                            if (showDeletedTransactionIDs)
                            {
                                Write(string.Format("Deleting description transaction id {0} as not in transaction table.", descriptionTranId));
                            }
                        }
                    }
                    if (deleteIfDifferentItemNumbers)
                    {
                        // The ContainsKey test comes first so the indexer only runs for ids that
                        // have a transaction; ids without one were handled by the first check.
                        var descriptionTranIds = descriptions.Where(dTranIdItemNum =>
                            tranIdItemNums.ContainsKey(dTranIdItemNum.Key) &&
                            !SameItemNumbers(tranIdItemNums[dTranIdItemNum.Key], dTranIdItemNum.Value)).Select(dTranIdItemNum => dTranIdItemNum.Key).ToList();
                        foreach (int descriptionTranId in descriptionTranIds)
                        {
                            tranIdsToDelete.Add(descriptionTranId);
                            if (showDeletedTransactionIDs)
                            {
                                Write(string.Format("Deleting description transaction id {0} as different item number.", descriptionTranId));
                            }
                        }
                    }
                    // Runs once after both checks, even when the set is empty.
                    DescriptionList.DeleteTranIds(tranIdsToDelete);
                    Write(string.Format("Deleted {0} description records.", tranIdsToDelete.Count));
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed so the closing messages and the pause still run.
                Write(string.Format("Exception: {0}", ex));
            }
            
            Write("Fix Descriptions finished.");
            Write("Press ENTER to close.");
            Console.ReadLine();
        }
    }
}
