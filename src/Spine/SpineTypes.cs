/*
 * Spine types: an attachment kind enum, a texture loader interface with Load and Unload, a wrap
 * mode enum, and a Timeline interface whose Apply takes a skeleton, two times, an event list and
 * an alpha.
 */
using System.Collections.Generic;

namespace Spine
{
    public enum AttachmentType
    {
        region,
        boundingbox,
        mesh,
        skinnedmesh,
    }

    public interface TextureLoader
    {
        void Load(AtlasPage page, string path);
        void Unload(object texture);
    }

    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat,
    }

    public interface Timeline
    {
        void Apply(Skeleton skeleton, float lastTime, float time, List<Event> events, float alpha);
    }
}
