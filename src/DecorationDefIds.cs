/*
 * String IDs for three decoration definitions, held as text.
 */
using UnityEngine;

public class DecorationDefIds  
{
    public const string WALL_BRICK_RED 	= "27";
    public const string FLOOR_SHAG_GREEN 	= "60";
    public const string PIPE_WOOD_BARREL 	= "68";
}
