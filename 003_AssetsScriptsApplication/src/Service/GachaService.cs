/*
 * Posts a gacha purchase through a client the caller builds, and keeps the last result in
 * ResponseGachaResult.
 */
using System.Collections;
using Assets.Scripts.Application.Web;
using Proto;


namespace Assets.Scripts.Application.Service
{
    /// <summary>
    /// ガチャサービス
    /// </summary>
    public static class GachaService
    {
        //
        // ガチャ購入
        //
        public static GachaResult ResponseGachaResult { get; private set; }
        /// <summary>
        /// The caller owns the client, so endpoint, masks and error handling are chosen outside.
        /// This method only adds the four parameters, posts, and stores Result whether or not the
        /// request succeeded.
        /// </summary>
        public static IEnumerator RequestGachaPurchase(SimpleHttpClient<GachaResult> client, long gachaId, int mode, int pay, long ticketId)
        {
            client.Parameters["gacha_id"] = gachaId.ToString();
            client.Parameters["mode"] = mode.ToString();
            client.Parameters["pay"] = pay.ToString();
            client.Parameters["ticket_id"] = ticketId.ToString();
            yield return client.Post();
            ResponseGachaResult = client.Result;
        }
    }

}
