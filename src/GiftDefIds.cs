/*
 * String IDs for gift definitions; MINI_TRAMP here differs from FurnitureDefIds.MINI_TRAMP.
 */
using UnityEngine;

public class GiftDefIds
{
    public const string MINI_TRAMP 					= "717";
    public const string LIKE_TT_ON_FB 				= "720";
    public const string SHARE_SCREENSHOT_ON_FB 		= "721";
}
