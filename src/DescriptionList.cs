/*
 * Reads and deletes rows of the Descriptions table over the shared static connection, which a
 * DatabaseConnection must have opened first. Reading uses TransactionList's reader, so
 * Descriptions and Transactions yield the same kind of TranID-to-ItemNum map.
 */
using System.Collections.Generic;
using APS.Objects.ParadoxTables;

namespace APS.Data.ViewModels.IRows.Lists
{
    public static class DescriptionList
    {
        public static Dictionary<int, string> GetTranIdsAndItemNumbers()
        {
            return TransactionList.ReadTranIdsAndItemNumbers("Descriptions");
        }

        public static void DeleteTranIds(IEnumerable<int> tranIds)
        {
            using (var command = DatabaseConnection.Connection.CreateCommand())
            {
                command.CommandText = "DELETE FROM Descriptions WHERE TranID = ?";
                // One command and one positional parameter are reused for every id, with only the
                // value changing before each delete.
                var tranIdParameter = command.Parameters.AddWithValue("TranID", 0);
                foreach (int tranId in tranIds)
                {
                    tranIdParameter.Value = tranId;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
