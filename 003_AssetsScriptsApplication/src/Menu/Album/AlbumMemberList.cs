using System;
using System.Linq;
using Assets.Scripts.Application.Menu.Oshiselect;

namespace Assets.Scripts.Application.Menu.Album
{
    /// <summary>
    /// The album's member list: the favourite-member pane without its decide button, whose
    /// thumbnails' textures can be let go while it is hidden, and which can scroll to a member.
    /// </summary>
    public class AlbumMemberList : MemberSelectPane
    {
        public void AllocateTextureSpaces()
        {
            ScrollingHandler.AllocateTextureSpaces();
        }

        public void FreeTextureSpaces()
        {
            ScrollingHandler.FreeTextureSpaces();
        }

        /// <summary>
        /// The list holds the members in their master order, so the member's place there is her
        /// thumbnail's.
        /// </summary>
        public void SetPositionFromMemberID(long memberId)
        {
            var index = MasterUtil.GetMemberListMaster().OrderBy(x => x.order).ToList().FindIndex(x => x.id == memberId);
            if (index >= 0 && index < Elements.Count)
            {
                ScrollTo(Elements[index], TimeSpan.Zero);
            }
        }
    }
}
