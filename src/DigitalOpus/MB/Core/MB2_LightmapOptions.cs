using UnityEngine;

namespace DigitalOpus.MB.Core
{
    // Define how lightmapping is handled for the combined meshes
    public enum MB2_LightmapOptions
    {
        /// <summary>
        /// Only ignore_UV2 drops the UV2 channel. The copy options rely on inputs already having
        /// valid UV2, and Unity saves the choice by value, so append new options.
        /// </summary>
        preserve_current_lightmapping, //combined objects are assigned the appropriate part of the lightmap. lightmaps are combined and preserved.
        ignore_UV2, // UV2 channel not copied. lightmaps not combined lightmap indexes not saved. Useful for characters. Does not preserve lightmapping.
        copy_UV2_unchanged,   //combined objects use UV2 channel. lightmaps not combined. lightmap indexes not saved. Preserves lightmapping. Requires input meshes to have UV2 set correctly.
        generate_new_UV2_layout, //combined objects use UV2 channel and lightmapping is preserved using a new layout generated from scratch for the combined objects (this is optional but recommended)
        copy_UV2_unchanged_to_separate_rects,   //combined objects use UV2 channel. lightmaps not combined. lightmap indexes not saved. Preserves lightmapping. In tiled atlases will copy UV2 to separate non-overlapping rects in atlas.
    }
}
