public partial class VOICE
{
}
