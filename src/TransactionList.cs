/*
 * Maps TranID to ItemNum for every row of a table, reading over the shared connection, which must
 * already be open. The Transactions list and the Descriptions list both go through this one
 * reader.
 */
using System;
using System.Collections.Generic;
using APS.Objects.ParadoxTables;

namespace APS.Data.ViewModels.IRows.Lists
{
    public static class TransactionList
    {
        public static Dictionary<int, string> GetIdsAndItemNumbers()
        {
            return ReadTranIdsAndItemNumbers("Transactions");
        }

        /// <summary>
        /// TranID to ItemNum of every row of the named table.
        /// </summary>
        internal static Dictionary<int, string> ReadTranIdsAndItemNumbers(string tableName)
        {
            var tranIdItemNums = new Dictionary<int, string>();
            using (var command = DatabaseConnection.Connection.CreateCommand())
            {
                command.CommandText = "SELECT TranID, ItemNum FROM " + tableName;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // If a TranID repeats, the indexer keeps the last row read instead of
                        // throwing as Add would.
                        tranIdItemNums[Convert.ToInt32(reader[0])] = Convert.ToString(reader[1]);
                    }
                }
            }
            return tranIdItemNums;
        }
    }
}
