/*
 * Argument for the movie theater scene. It holds one movie file name and acts as preload content
 * that lists just that file, read from the shared folder.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.AsyncLoading;

namespace Assets.Scripts.Application.Scene
{
    public class MovieTheaterArg : IStoryPreLoadContent
    {
        public readonly string filename;
        
        private MovieTheaterArg(string filename)
        {
            this.filename = filename;
        }

        /// <summary>
        /// ムービーファイル名を直接指定して作成する
        /// </summary>
        public static MovieTheaterArg Create(string filename)
        {
            return new MovieTheaterArg(filename);
        }

        /// <summary>
        /// ムービーファイルを、メディアIDから算出する
        /// </summary>
        public static MovieTheaterArg Create(long mediaId)
        {
            // A media ID becomes a file name with ".usm" appended, so 1234 gives "1234.usm".
            return Create(mediaId + ".usm");
        }

		public IEnumerable<string> PreLoadResources
		{
			get 
			{
				// The iterator yields exactly one entry, the stored filename, even when it is
				// null.
				yield return filename;
			}
		}

        public AsyncLoadingManager.Option PreLoadOption
        {
            get { return AsyncLoadingManager.Option.ReadFromShareFolder; }
        }
    }
}
