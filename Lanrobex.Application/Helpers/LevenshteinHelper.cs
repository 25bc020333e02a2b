/*
 * Computes the Levenshtein edit distance between two strings, and finds the smallest integer cell
 * in a DataTable along with its row and column.
 */
using System;
using System.Data;
using System.Linq;

namespace Lanrobex.Application.Helpers
{
    public static class LevenshteinHelper
    {
        /// <summary>
        /// d[i,j] holds the distance between the first i characters of s and the first j characters
        /// of t. Each cell takes the cheapest of a deletion, an insertion or a substitution, where
        /// a substitution is free for matching characters. For example, "kitten" and "sitting" give
        /// 3. The comparison is ordinal and case-sensitive.
        /// </summary>
        public static int Compute(string s, string t)
        {
            int n = s.Length;
            int m = t.Length;
            int[,] d = new int[n + 1, m + 1];

            if (n == 0)
            {
                return m;
            }

            if (m == 0)
            {
                return n;
            }

            // The first column and the first row hold the cost of turning a prefix into or out of
            // the empty string, which is its length.
            for (int i = 0; i <= n; d[i, 0] = i++) { }
            for (int j = 0; j <= m; d[0, j] = j++) { }

            for (int i = 1; i <= n; i++)
            {
                for (int j = 1; j <= m; j++)
                {
                    int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;

                    d[i, j] = Math.Min(
                        Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1),
                        d[i - 1, j - 1] + cost);
                }
            }

            return d[n, m];
        }

        public static (int minDistance, DataRow namedValueRow, DataColumn columnWithMinDistance) FindMinDistance(this DataTable dataTable)
        {
            int minDistance = int.MaxValue;
            DataRow namedValueRow = null;
            DataColumn columnWithMinDistance = null;

            foreach (DataRow row in dataTable.Rows)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    // Only cells holding a boxed int are compared; DBNull and other types are
                    // skipped. The strict less-than keeps the first minimum in row-then-column
                    // order. With no int cell, the result is (int.MaxValue, null, null).
                    if (row[column] is int distance && distance < minDistance)
                    {
                        minDistance = distance;
                        namedValueRow = row;
                        columnWithMinDistance = column;
                    }
                }
            }

            return (minDistance, namedValueRow, columnWithMinDistance);
        }
    }
}
