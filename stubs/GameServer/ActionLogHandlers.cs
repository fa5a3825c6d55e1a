// Stand-in for the platform bridge's action log service, which the bridge SDK reaches through the
// AWS SDK (its endpoint setting pointed at this server): the role for the identity token the bridge
// issued (STS AssumeRoleWithWebIdentity, query in, XML out), and the records put into the log
// stream (Kinesis PutRecord, JSON 1.1), kept in GameState.ActionLogs.
using System;
using System.Text;

namespace Stubs
{
    public sealed partial class GameServer
    {
        void AddActionLogRoutes()
        {
            Add("POST ", r =>
            {
                if (r.Headers["X-Amz-Target"] == "Kinesis_20131202.PutRecord") return PutRecord(r);
                if (r.Params["Action"] == "AssumeRoleWithWebIdentity") return AssumeRole(r);
                return StsError("InvalidAction", "unknown operation");
            });
        }

        Reply AssumeRole(Request r)
        {
            if (State.IdentityToken == null || r.Params["WebIdentityToken"] != State.IdentityToken)
                return StsError("InvalidIdentityToken", "the identity token was not issued by the bridge");
            State.AwsAccessKeyId = "ASIA" + NewId().Substring(0, 16).ToUpperInvariant();
            State.AwsSessionToken = NewId();
            var xml = "<AssumeRoleWithWebIdentityResponse xmlns=\"https://sts.amazonaws.com/doc/2011-06-15/\"><AssumeRoleWithWebIdentityResult>"
                + "<Credentials><AccessKeyId>" + State.AwsAccessKeyId + "</AccessKeyId><SecretAccessKey>" + NewId() + "</SecretAccessKey>"
                + "<SessionToken>" + State.AwsSessionToken + "</SessionToken><Expiration>" + DateTime.UtcNow.AddHours(1).ToString("yyyy-MM-ddTHH:mm:ssZ") + "</Expiration></Credentials>"
                + "<SubjectFromWebIdentityToken>local:" + State.Guid + "</SubjectFromWebIdentityToken>"
                + "<AssumedRoleUser><Arn>" + r.Params["RoleArn"] + "/" + r.Params["RoleSessionName"] + "</Arn><AssumedRoleId>" + State.AwsAccessKeyId + ":" + r.Params["RoleSessionName"] + "</AssumedRoleId></AssumedRoleUser>"
                + "</AssumeRoleWithWebIdentityResult><ResponseMetadata><RequestId>" + NewId() + "</RequestId></ResponseMetadata></AssumeRoleWithWebIdentityResponse>";
            return new Reply(200, "text/xml", Encoding.UTF8.GetBytes(xml));
        }

        Reply StsError(string code, string message)
        {
            var xml = "<ErrorResponse xmlns=\"https://sts.amazonaws.com/doc/2011-06-15/\"><Error><Type>Sender</Type><Code>" + code + "</Code><Message>" + message
                + "</Message></Error><RequestId>" + NewId() + "</RequestId></ErrorResponse>";
            return new Reply(400, "text/xml", Encoding.UTF8.GetBytes(xml));
        }

        /// <summary>Only requests made with the credentials of the last assumed role are taken.</summary>
        Reply PutRecord(Request r)
        {
            if (State.AwsSessionToken == null || r.Headers["X-Amz-Security-Token"] != State.AwsSessionToken)
                return new Reply(400, "application/x-amz-json-1.1", Encoding.UTF8.GetBytes("{\"__type\":\"ExpiredTokenException\",\"message\":\"the security token is not valid\"}"));
            var record = System.Text.Json.JsonDocument.Parse(r.Body).RootElement;
            State.ActionLogs.Add(Encoding.UTF8.GetString(Convert.FromBase64String(record.GetProperty("Data").GetString())));
            return new Reply(200, "application/x-amz-json-1.1", Encoding.UTF8.GetBytes(
                "{\"ShardId\":\"shardId-000000000000\",\"SequenceNumber\":\"" + State.ActionLogs.Count.ToString("D20") + "\"}"));
        }
    }
}
