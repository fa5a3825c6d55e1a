/*
 * Queues analytics events in memory and sends them in batches to an Amazon Kinesis stream.
 * LogEvent adds events and switches on the ActionLogSender timer, so SendRecord runs about once a
 * minute; LogBoot sends at once. SendRecord wraps the queue with device and session fields. When
 * no Kinesis client exists yet, it runs refleshToken instead, which gets an identity token, trades
 * it through STS for role credentials, builds the client and calls SendRecord again. A failure
 * drops the queue, retries through refleshToken, or turns sending off by setting Send to false.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using System.IO;
using Amazon;
using Amazon.Kinesis;
using Amazon.Kinesis.Model;
using Amazon.Runtime;
using Amazon.SecurityToken;
using Amazon.SecurityToken.Model;
using Sollevik;
using Sollevik.Services;

namespace Sollevik.Services {
  public class ActionLogService : IActionLogService {
    private ActionLogSender _sender;
    public ActionLogService () {
      // _send starts true while the sender starts disabled, so the Send assignment in the first
      // LogEvent is what starts the timer.
      _send = true;
      var globalGo = GameObject.Find("SollevikSDKGameObject");
      if (globalGo == null) {
	var serviceObject = Service.Object;
	globalGo = GameObject.Find("SollevikSDKGameObject");
      }
      _sender = globalGo.AddComponent <ActionLogSender> ();
      _sender.Enable = false;
      _sender.ScheduledTimer = SendRecord;
      data = new List<LogType>();

      AuthArn = null;
      var sdkConfig = SdkConfig.Config;
      // The bridge mode picks the role ARN, and SendRecord later picks the stream name by checking
      // which ARN was chosen.
      if (sdkConfig.BridgeMode == "production") {
	AuthArn = AuthArnProduction;
      } else {
	AuthArn = AuthArnSandbox;
      }
      if (data.Count == Int32.MaxValue) {
	new Amazon.Util.Internal.PlatformServices.NetworkReachability();
	
	new Amazon.Util.Internal.PlatformServices.ApplicationInfo();
	new Amazon.Util.Internal.PlatformServices.ApplicationSettings();
	new Amazon.Util.Internal.PlatformServices.EnvironmentInfo();
      }
    }

    IdentityTokenService tokenService;

    AWSCredentials Credentials { get; set; }

    private IAmazonKinesis _kinesisClient;
    /// <summary>
    /// Created lazily from Credentials, but SendRecord checks _kinesisClient first, so in practice
    /// this returns the client built in refleshToken.
    /// </summary>
    private IAmazonKinesis Client {
      get {
	if (_kinesisClient == null) {
	  _kinesisClient = new AmazonKinesisClient (Credentials, KinesisRegion);
	}
	return _kinesisClient;
      }
    }

    private string userId;
      
    private RegionEndpoint KinesisRegion = RegionEndpoint.APNortheast1;
    private const string StreamNameSandbox = "bridge-sb-active";
    private const string StreamName = "bridge-active";
    private const string AuthArnSandbox = "arn:aws:iam::000000000000:role/Cognito_sollevikBridgeJPSandboxAuth_DefaultRole";
    private const string AuthArnProduction = "arn:aws:iam::000000000000:role/Cognito_sollevikBridgeJPAuth_DefaultRole";

    private string AuthArn;
    
    private const string LogTypeBoot = "app::boot";
    private const string LogTypeTap = "tap";


    internal class LogType {
      public string type;
      public string ts;
      [JsonFx.JsonName("params")]
	public Dictionary<string, string> parameters;
    }
    internal class LogFormat {
      public string uid;
      public string device_os;
      public string device_model;
      public string device_version;
      public string store;
      public string app_id;
      public string pf;
      public List<LogType> logs;
    }
    private LogFormat commonParams = null;
    private List<LogType> data;
    private bool _send;
    private IdentityToken token;

    public void SetUserId(string userId) {
      this.userId = userId;
      if (commonParams != null) {
        commonParams.uid = userId;
      }
    }
    
    public void LogBoot() {
      LogEvent(LogTypeBoot, new Dictionary<string, string>());
      SendRecord ();
    }

    public void LogTap(string src, string dst) {
      LogEvent(LogTypeTap, new Dictionary<string,string>{
          {"src", src},
            {"dst", dst},
            });
    }
    
    public void LogEvent(string type, Dictionary<string, string> parameters) {
      var p = new LogType();
      // Copies the dictionary so later changes by the caller don't alter the queued event.
      p.parameters = parameters.ToDictionary(entry => entry.Key,
					     entry => entry.Value);
      p.type = type;
      // Whole seconds since the Unix epoch as a string; an event 90.7 seconds after the epoch gets
      // "90".
      p.ts = ((int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds).ToString();
      data.Add(p);
      // Reassigning true passes it on to the sender's Enable; once a failure has set Send to
      // false, new events stay queued and the timer is not restarted.
      if (Send) {
	Send = true;
      }
    }
    
    private bool Send {
      get { return _send; }	
      set {
	_send = value;
	_sender.Enable = value;
      }
    }

    public void SendRecord() {
      // Each early return leaves the queue intact for the next timer tick.
      if (String.IsNullOrEmpty(userId)) {
	return;
      }
      if (data.Count == 0) {
	Debug.Log("nothing to send");
	return;
      }
      var platform = Service.GetService<IPlatform>();
      if (commonParams == null) {
	if (platform.GetSession() == null || platform.credential == null) {
	  return;
	}
	commonParams = new LogFormat();
	commonParams.uid = userId;
	commonParams.device_os = "android";
	commonParams.device_model = platform.credential.DeviceModel;
	commonParams.device_version = platform.credential.DeviceVersion;
	commonParams.store = platform.GetStore();
	commonParams.app_id = platform.GetSession().AppId;
	commonParams.pf = "sollevik";
      }
      // logs refers to the live queue list itself, not a copy.
      commonParams.logs = data;
      
      // If we don't have Kinesis client, we have to refresh token.
      if (_kinesisClient == null) {
	refleshToken();
	return;
      }
      
      using (var stream = new MemoryStream ()) {
	using (var sw = new StreamWriter (stream)) {
	  sw.Write (JsonFx.JsonWriter.Serialize (commonParams));
	}
	// Only the entries serialized now are removed on success, so events logged while the request
	// is in flight stay queued; Math.Min guards against the queue having been cleared in the
	// meantime.
	var sentCount = data.Count;

	var record = new PutRecordRequest () {
	  Data = stream,
	  PartitionKey = platform.GetGuid(),
          StreamName = AuthArn == AuthArnProduction ? StreamName : StreamNameSandbox
	};
		
	Client.PutRecordAsync (record, responseObject => {
	  if (responseObject.Exception == null) {
	    Debug.Log("PutRecord success:" + responseObject.Response);
	    data.RemoveRange(0, Math.Min(sentCount, data.Count));
	  } else {
	    Debug.Log("PutRecord failed: " + responseObject.Exception);
	    AmazonServiceException e = responseObject.Exception as AmazonServiceException;
	    // A failure that isn't a service error stops further sending.
	    if (e == null) {
	      Send = false;
	      return;
	    }
	    // These codes discard the whole queue; since they are not token errors, the else branch
	    // below also turns sending off.
	    if (e.ErrorCode == "ResourceNotFoundException" ||
		e.ErrorCode == "LimitExceededException" ||
		e.ErrorCode == "ProvisionedThroughputExceededException"
		) {
                  data.Clear();
                }
	    if (e.ErrorCode == "ExpiredTokenException" ||
		e.ErrorCode == "MissingAuthenticationTokenException"
		) {
	      refleshToken();
	    } else {
	      Send = false;
	    }
	  }
	}
			    );
      }
    }

    private void refleshToken() {
      if (tokenService == null) {
	tokenService = new IdentityTokenService();
      }
      // After the first success, init calls back at once with the cached token, because this class
      // never calls refresh.
      tokenService.init(() => {
	var platform = Service.GetService<IPlatform>();
	// The client is dropped before the exchange, so a SendRecord that runs in the meantime finds
	// no client and starts its own refresh.
	_kinesisClient = null;
	
	// STS is called with anonymous credentials; the web identity token is what authorizes assuming
	// the role in AuthArn.
	var stsClient = new AmazonSecurityTokenServiceClient(new AnonymousAWSCredentials(), KinesisRegion);
	var assumeWithWebIdentityRequest = new AssumeRoleWithWebIdentityRequest();
	assumeWithWebIdentityRequest.WebIdentityToken = tokenService.Token.Token;
	if (platform.GetStore() == "iTunes") {
	  assumeWithWebIdentityRequest.RoleSessionName = "iOS-Provider";
	} else {
	  assumeWithWebIdentityRequest.RoleSessionName = "Android-Provider";
	}
	assumeWithWebIdentityRequest.RoleArn = AuthArn;

	stsClient.AssumeRoleWithWebIdentityAsync(assumeWithWebIdentityRequest, response => {
	  if (response.Exception == null) {
	    Credentials = response.Response.Credentials;
	    // Now we have credential, but we have to make client again to use this credential.
	    _kinesisClient = new AmazonKinesisClient (Credentials, KinesisRegion);
	    SendRecord();
	  } else {
	    Send = false;
	  }
	});
      }
      , error => {
	Send = false;
      });
    }
  }
}
