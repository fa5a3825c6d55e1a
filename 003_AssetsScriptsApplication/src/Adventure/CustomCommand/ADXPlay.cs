/*
 * Plays the FileName sound set by a derived command on the BGM, SE or voice channel chosen by
 * CueSheet.
 */
namespace Assets.Scripts.Application.Adventure.CustomCommand
{
	public abstract class ADXPlay : ADXCommand
	{
		public const string ColumnNameCueSheet = "CueSheet";

		protected ADXPlay(Utage.StringGridRow row) : base(row) { }

		protected string FileName { get; set; }

		protected CueSheetType CueSheet { get; set; }

		/// <summary>
		/// Any other CueSheet value plays nothing.
		/// </summary>
		protected override void DoCommand(Utage.AdvEngine engine, Cri.Sound sound)
		{
			switch(CueSheet)
			{
				case CueSheetType.BGM:
				{
					sound.PlayBGM(FileName);
					break;
				}
				case CueSheetType.SE:
				{
					sound.PlaySE(FileName);
					break;
				}
				case CueSheetType.Voice:
				{
					sound.PlayVoice(FileName);
					break;
				}
			}
		}
	}
}
