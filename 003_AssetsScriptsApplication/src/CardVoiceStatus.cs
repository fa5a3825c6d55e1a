namespace Assets.Scripts.Application
{
    /// <summary>
    /// A card's skill voice and its five interlude voices: which exist and which the user has
    /// (MasterUtil.GetCardVoiceStatus). The counts and bit flags (bit 0 is voice 1) sum them up.
    /// </summary>
    public struct CardVoiceStatus
    {
        public bool isExistsSkillVoice;
        public bool isGetSkillVoice;
        public string skillVoiceText;

        public bool isExistsVoice1;
        public bool isGetVocie1;
        public string voiceText1;
        public bool isExistsVoice2;
        public bool isGetVocie2;
        public string voiceText2;
        public bool isExistsVoice3;
        public bool isGetVocie3;
        public string voiceText3;
        public bool isExistsVoice4;
        public bool isGetVocie4;
        public string voiceText4;
        public bool isExistsVoice5;
        public bool isGetVocie5;
        public string voiceText5;

        public int CountInterludeExist;
        public int FlagInterludeExist;
        public int CountInterludeGet;
        public int FlagInterludeGet;
    }
}
