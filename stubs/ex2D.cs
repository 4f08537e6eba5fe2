// Stand-in for the ex2D sprite plug-in's atlas: only its name, which the scripts look atlases up by.
public class exAtlas : UnityEngine.Object
{
}
