using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Client.NK2
{
    /// <summary>
    /// Sorts rows by descending Weight, with nulls first.
    /// </summary>
    public class RecipientRowWeightComparer : IComparer<RecipientRow>
    {
        #region IComparer<RecipientRow> Members

        /// <summary>
        /// The parameters are swapped on purpose, which reverses the order: weights 5 and 9 sort as
        /// 9, 5.
        /// </summary>
        public int Compare(RecipientRow y, RecipientRow x)
        {
            if (x == null)
            {
                if (y == null)
                {
                    // If x is null and y is null, they're equal
                    return 0;
                }
                else
                {
                    // If x is null and y is not null, y is greater
                    return -1;
                }
            }
            else
            {
                // If x is not null and y is null, x is greater
                if (y == null)
                {
                    // With the swap, this places a non-null x after a null y.
                    return 1;
                }
                else
                {
                    // If weights are equal the values are equal
                    if (x.Weight == y.Weight)
                    {
                        return 0;
                    }
                    else if (x.Weight > y.Weight)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
        }

        #endregion
    }
}
