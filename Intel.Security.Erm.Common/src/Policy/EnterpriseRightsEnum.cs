using System;

namespace Intel.Security.Erm.Common.Policy
{
  /// <summary>
  /// Defines the rights which may be granted on protected content.
  /// </summary>
  [Flags]
  public enum EnterpriseRightsEnum
  {
    /// <summary>
    /// Flag values combine by bitwise OR; NONE is the empty mask.
    /// </summary>
    NONE = 0,
    OWNER = 1,
    VIEW = 2,
    EXTRACT = 4,
    OBJMODEL = 8,
    VIEWRIGHTSDATA = 16,
    PRINT = 32,
    FORWARD = 64,
    REPLY = 128,
    REPLYALL = 256,
    EXPORT = 512,
    EDIT = 1024,
    DOCEDIT = 2048,
    EDITRIGHTSDATA = 4096,
    /// <summary>
    /// Combination flag: 3078 = VIEW (2) | EXTRACT (4) | EDIT (1024) | DOCEDIT (2048).
    /// </summary>
    CHANGE = 3078
  }
}
