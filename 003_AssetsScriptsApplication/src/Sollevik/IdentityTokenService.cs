/*
 * Fetches an identity token once by POSTing to the token endpoint, deserializes the JSON reply
 * into Token and marks the service initialized; later init calls succeed at once without a request
 * until refresh clears the flag.
 */
using System;
using UnityEngine;
using Sollevik.Util;


namespace Sollevik {
  public class IdentityTokenService {
    private bool _initialized = false;
    public bool initialized {
      get { return _initialized; }
    }
    public IdentityToken Token { get; set; }
    public void init (Action onSuccess, Action<Error> onError) {
      if (initialized) {
        onSuccess();
        return;
      }
      var request = new HttpClient(HttpClient.HttpMethod.POST, "/users/identitytoken", null);
      request.Request((www) => {
        Token = JsonFx.JsonReader.Deserialize<IdentityToken>(www.text);
        _initialized = true;
        onSuccess();
      }, (www) => {
        onError(new Error(www));
      }, () => {
        onError(Error.Timeout);
      });
    }

    public void refresh() {
      _initialized = false;
    }

  }
 }
