using System.Collections.Generic;

namespace Intel.Security.Erm.Common.Policy
{
    /// <summary>
    /// A collection of IEnterpriseContentRight object
    /// </summary>
    public abstract class EnterpriseContentRights : List<IEnterpriseContentRight>, IEnterpriseContentRights
    {
        public EnterpriseContentRights()
        {
        }

        /// <summary>
        /// Searches the list for the specified right
        /// </summary>
        /// <param name="rightEnum">The EnterpriseRightsEnum to search for</param>
        /// <param name="contentRight">The IEnterpriseContentRight object to be returned</param>
        /// <returns>If an IEnterpriseContentRight is found with a Right value of rightEnum then contentRight wirh be populated with that value and true will be returned, otherwise false will be returned</returns>
        public bool TryGet(EnterpriseRightsEnum rightEnum, out IEnterpriseContentRight contentRight)
        {
            contentRight = null;
            foreach (IEnterpriseContentRight right in this)
            {
                if (right.Right == rightEnum)
                {
                    contentRight = right;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A bitmask value that represents all the rights associated with the current instance 
        /// </summary>
        public EnterpriseRightsEnum RightsMask
        {
            get
            {
                EnterpriseRightsEnum rightMask = EnterpriseRightsEnum.NONE;
                foreach (IEnterpriseContentRight right in this)
                {
                    rightMask |= right.Right;
                }
                return rightMask;
            }
        }

        /// <summary>
        /// Provides a mask of the effective rights after proccessing expiration.
        /// </summary>
        public EnterpriseRightsEnum EffectiveRightsMask
        {
            get
            {
                EnterpriseRightsEnum rightMask = EnterpriseRightsEnum.NONE;
                foreach (IEnterpriseContentRight right in this)
                {
                    if (!right.Expired)
                    {
                        rightMask |= right.Right;
                    }
                }
                return rightMask;
            }
        }

        /// <summary>
        /// A mask of the effective rights not processing expiration.
        /// </summary>
        public EnterpriseRightsEnum EffectiveRightsMaskIgnoreExpiration
        {
            get
            {
                EnterpriseRightsEnum rightMask = EnterpriseRightsEnum.NONE;
                foreach (IEnterpriseContentRight right in this)
                {
                    rightMask |= right.Right;
                }
                return rightMask;
            }
        }

        /// <summary>
        /// Removes only the first entry with this right; duplicates stay.
        /// </summary>
        public void RemoveRight(EnterpriseRightsEnum right)
        {
            IEnterpriseContentRight enterpriseContentRight;
            if (TryGet(right, out enterpriseContentRight))
            {
                Remove(enterpriseContentRight);
            }
        }
    }
}
