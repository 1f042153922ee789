// Stand-in for Unity's RenderTexture (not Unity): a size that must be released before it changes.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        bool created;

        /// <summary>
        /// The depth argument is ignored here; Unity uses it for the depth buffer's bits.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            base.width = width;
            base.height = height;
        }

        public override int width
        {
            get { return base.width; }
            set { Resize(() => base.width = value); }
        }

        public override int height
        {
            get { return base.height; }
            set { Resize(() => base.height = value); }
        }

        void Resize(System.Action change)
        {
            if (created) Engine.Report("Setting the size of a created RenderTexture is not supported.");
            else change();
        }

        public bool IsCreated() => created;
        public bool Create() => created = true;
        public void Release() => created = false;
    }
}
