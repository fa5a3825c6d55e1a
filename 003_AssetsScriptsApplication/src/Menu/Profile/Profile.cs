/*
 * Holds the profile values shown in the menu (full name, nickname, birthday, self-introduction and
 * favourite member's name) as reactive properties, seeded from the current user when it is
 * constructed. The edit methods check new text with the injected verifier, trim it to a fixed
 * length, store it locally and return a stream that sends the change to the server when
 * subscribed. Birthday and favourite member's name are only loaded at construction and have no
 * setters here. Each property is exposed read-only through an Observe method, and Dispose releases
 * all of them, after which the setters throw.
 */
using System;
using Assets.Scripts.Application.Service;
using UniRx;

namespace Assets.Scripts.Application.Menu.Profile
{
    /// <summary>
    ///     プロフィールの入力による値の更新を管理します。
    /// </summary>
    public class Profile : IDisposable
    {
        /// <summary>
        ///     新たに代入される文字列の検閲を行うオブジェクトを取得します。
        /// </summary>
        readonly ITextVerifier textVerifier;

        /// <summary>
        ///     オブジェクトが既に参照先のリソースを解放済みであるか否かを示す真偽値。
        /// </summary>
        bool disposed;


        /// <summary>
        ///     <see cref="Profile" /> 型のインスタンスを初期化します。
        /// </summary>
        /// <param name="textVerifier">新たに代入される文字列の検閲を行うオブジェクト。</param>
        public Profile(ITextVerifier textVerifier)
            : this(UserService.User, GetOshimenName())
        {
            // This check runs only after the chained constructor has already filled the properties
            // from the current user.
            if (textVerifier == null)
                throw new ArgumentNullException("textVerifier");

            this.textVerifier = textVerifier;
        }

        /// <summary>
        ///     フルネームを返すストリームを取得します。
        /// </summary>
        readonly ReactiveProperty<Fullname> fullname = new ReactiveProperty<Fullname>();

        /// <summary>
        ///     ニックネームを返すストリームを取得します。
        /// </summary>
        readonly StringReactiveProperty nickname = new StringReactiveProperty(string.Empty);

        /// <summary>
        ///     生年月日を返すストリームを取得します。
        /// </summary>
        readonly ReactiveProperty<Birthday> birthday = new ReactiveProperty<Birthday>();

        /// <summary>
        ///     自己紹介を返すストリームを取得します。
        /// </summary>
        readonly StringReactiveProperty comment = new StringReactiveProperty(string.Empty);

        /// <summary>
        ///     推しメンの名前を返すストリームを取得します。
        /// </summary>
        readonly StringReactiveProperty oshimenName = new StringReactiveProperty(string.Empty);

        /// <summary>
        ///     指定されたユーザーデータを元に、<see cref="Profile" /> 型の新たなインスタンスを初期化します。
        /// </summary>
        /// <param name="user">初期化に使用するユーザーデータ。</param>
        /// <param name="oshimenName">初期化に使用する推しメンの名前。</param>
        Profile(Dorvatro.User user, string oshimenName)
        {
            // With no user, every property keeps its initial value: empty strings for the text
            // properties and the default for full name and birthday.
            if (user == null)
                return;

            // Null name parts become empty strings, so subscribers never receive a null part from
            // this seed.
            fullname.Value = new Fullname(user.firstname ?? string.Empty, user.lastname ?? string.Empty);
            nickname.Value = user.nickname ?? string.Empty;
            birthday.Value = Birthday.FromInt64(user.birthday);
            comment.Value = user.comment ?? string.Empty;
            this.oshimenName.Value = oshimenName ?? string.Empty;
        }

        /// <summary>
        ///     オブジェクトによって使用されているすべてのリソースを、解放可能な状態にします。
        /// </summary>
        public void Dispose()
        {
            // The flag makes a second Dispose call a no-op instead of disposing the properties
            // again.
            if (disposed)
                return;

            fullname.Dispose();
            nickname.Dispose();
            birthday.Dispose();
            comment.Dispose();
            oshimenName.Dispose();

            disposed = true;
        }

        /// <summary>
        ///     指定された文字列をフルネームに代入して、変更通知を発行します。
        /// </summary>
        /// <param name="value">代入に使用するフルネーム。</param>
        /// <exception cref="ObjectDisposedException">オブジェクトは既に解放されています。</exception>
        /// <exception cref="InvalidTextErrorException">
        ///     指定した文字列は既に代入されているものであったり、検閲に引っ掛かっています。フルネームは変更されません。
        /// </exception>
        public IObservable<Unit> SetFullnameAsync(Fullname value)
        {
            // Disposal is reported by throwing immediately, while rejected text is reported
            // through the returned stream instead.
            if (disposed)
                throw new ObjectDisposedException("Profile");

            // Both parts are checked before anything is assigned, so a rejected first or last name
            // leaves the stored full name untouched.
            if (!textVerifier.IsValidText(value.FirstName))
                return MakeErrorStream<InvalidTextErrorException>();
            if (!textVerifier.IsValidText(value.LastName))
                return MakeErrorStream<InvalidTextErrorException>();

            // Each part is cut to 4 characters, e.g. "ABCDEFG" becomes "ABCD". Observers are
            // notified here, before the server request has run or succeeded.
            fullname.Value = new Fullname(
                ClipText(value.FirstName, 4),
                ClipText(value.LastName, 4)
                );
            // The coroutine starts only when the caller subscribes, and the lambda reads the
            // stored, already trimmed value at that moment. Results are moved to the main thread.
            return
                Observable.FromCoroutine(
                        () =>
                            UserService.RequestPostChangeName(fullname.Value.FirstName, fullname.Value.LastName)
                    )
                    .ObserveOnMainThread();
        }

        /// <summary>
        ///     指定された文字列をニックネームに代入して、変更通知を発行します。
        /// </summary>
        /// <param name="value">代入に使用する文字列。</param>
        /// <exception cref="ObjectDisposedException">オブジェクトは既に解放されています。</exception>
        /// <exception cref="InvalidTextErrorException">
        ///     指定した文字列は既に代入されているものであったり、検閲に引っ掛かっています。ニックネームは変更されません。
        /// </exception>
        public IObservable<Unit> SetNicknameAsync(string value)
        {
            if (disposed)
                throw new ObjectDisposedException("Profile");

            // If the verifier accepts null, ClipText throws ArgumentNullException synchronously
            // rather than through the stream.
            if (!textVerifier.IsValidText(value))
                return MakeErrorStream<InvalidTextErrorException>();

            // Nicknames keep at most 8 characters; "abcdefghij" is stored and sent as "abcdefgh".
            nickname.Value = ClipText(value, 8);
            return
                Observable.FromCoroutine(
                        () => UserService.RequestPostChangeNickName(nickname.Value)
                    )
                    .ObserveOnMainThread();
        }

        /// <summary>
        ///     指定された文字列を自己紹介に代入して、変更通知を発行します。
        /// </summary>
        /// <param name="value">代入に使用する文字列。</param>
        /// <exception cref="ObjectDisposedException">オブジェクトは既に解放されています。</exception>
        /// <exception cref="InvalidTextErrorException">
        ///     指定した文字列は既に代入されているものであったり、検閲に引っ掛かっています。自己紹介は変更されません。
        /// </exception>
        public IObservable<Unit> SetCommentAsync(string value)
        {
            if (disposed)
                throw new ObjectDisposedException("Profile");

            if (!textVerifier.IsValidText(value))
                return MakeErrorStream<InvalidTextErrorException>();

            // Self-introductions keep at most 32 characters, so a 40-character entry loses its
            // last 8.
            comment.Value = ClipText(value, 32);
            return
                Observable.FromCoroutine(
                        () => UserService.RequestPostChangeComment(comment.Value)
                    )
                    .ObserveOnMainThread();
        }

        /// <summary>
        ///     指定した型のエラーを通知するストリームを生成します。
        /// </summary>
        /// <typeparam name="TError">生成するストリームが通知するエラーの型。</typeparam>
        /// <returns>エラーを通知するストリーム。</returns>
        static IObservable<Unit> MakeErrorStream<TError>() where TError : Exception, new()
        {
            // Defer postpones the throw until subscription, so the caller sees the error as
            // OnError and can handle it with Catch.
            return Observable.Defer<Unit>(() => { throw new TError(); });
        }

        /// <summary>
        ///     指定された文字列の先頭から一定の字数を取得して返します。
        /// </summary>
        /// <param name="source">切り出し元となる文字列。</param>
        /// <param name="limitOfLength">切り出し後の文字列の長さ。</param>
        /// <returns>切り出した結果である文字列。切り出し元の文字列が指定された文字列より短い場合は切り出し元の文字列を返します。</returns>
        /// <exception cref="ArgumentNullException"><paramref name="source" /> は Null です。</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="limitOfLength" /> に負数が指定されました。</exception>
        /// <remarks>
        ///     サロゲートペアが文字の境目に来るような形で文字列を切り出すと、文字列が壊れてしまいます。
        /// </remarks>
        static string ClipText(string source, int limitOfLength)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (limitOfLength < 0)
                throw new ArgumentOutOfRangeException("limitOfLength");

            // Length counts UTF-16 code units. With limit 4, "abcdef" gives "abcd" and "abc" is
            // returned as is.
            return source.Length <= limitOfLength ? source : source.Substring(0, limitOfLength);
        }

        /// <summary>
        ///     フルネームを監視します。フルネームが更新されると、変更通知が発行されます。
        /// </summary>
        /// <returns>フルネームを送信する監視可能なオブジェクト。</returns>
        public IObservable<Fullname> ObserveFullname()
        {
            // The property itself is returned, so a new subscriber receives the current value at
            // once and then each later change.
            return fullname;
        }

        /// <summary>
        ///     ニックネームを監視します。ニックネームが更新されると、変更通知が発行されます。
        /// </summary>
        /// <returns>ニックネームを送信する監視可能なオブジェクト。</returns>
        public IObservable<string> ObserveNickname()
        {
            return nickname;
        }

        /// <summary>
        ///     生年月日を監視します。生年月日が更新されると、変更通知が発行されます。
        /// </summary>
        /// <returns>生年月日を送信する監視可能なオブジェクト。</returns>
        public IObservable<Birthday> ObserveBirthday()
        {
            return birthday;
        }

        /// <summary>
        ///     自己紹介を監視します。自己紹介が更新されると、変更通知が発行されます。
        /// </summary>
        /// <returns>自己紹介を送信する監視可能なオブジェクト。</returns>
        public IObservable<string> ObserveComment()
        {
            return comment;
        }

        /// <summary>
        ///     推しメンの名前を監視します。推しメンが更新されると、変更通知が発行されます。
        /// </summary>
        /// <returns>推しメンの名前を送信する監視可能なオブジェクト。</returns>
        public IObservable<string> ObserveOshimentName()
        {
            return oshimenName;
        }

        /// <summary>
        ///     現在のユーザーの推しメンの名前を取得します。
        /// </summary>
        /// <returns>現在のユーザーの推しメンの名前。</returns>
        static string GetOshimenName()
        {
            // Any missing step (no user, no member for the id, no translation) yields an empty
            // name rather than null.
            if (UserService.User == null)
                return string.Empty;

            var characterData = UserService.GetMember(UserService.User.oshimen_id);
            if (characterData == null)
                return string.Empty;

            // The member id is zero-padded to three digits, so id 7 gives the key
            // "Label_CharacterName_007".
            const string localizationKeyFormat = "Label_CharacterName_{0:D3}";
            string oshimenName;
            return I2.Loc.LocalizationManager.TryGetTermTranslation(string.Format(localizationKeyFormat, characterData.member_id), out oshimenName)
                ? oshimenName
                : string.Empty;
        }
    }
}
