/*
 * Posts a game result to the server five minutes after it is requested. When the response is empty
 * or cannot be parsed, it switches to the next server and tries again. Under the asset-bundle-burn
 * experiment, after the game has started, it can instead send one analytics event per instance and
 * skip the post.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using _01._Naval_Battle._02._Scripts.Game.Analyticss;
using DefaultNamespace.Core;
using DefaultNamespace.Core.Configs;
using UnityEngine;
using static ByteCount;

namespace DefaultNamespace
{
    public partial class ServerBaseCommand
    {
        /// <summary>
        /// Once set, later calls skip the event and post normally.
        /// </summary>
        private bool _isAssetBundleBurned;

        protected void PostGameAttempts(int result)
        {
            MainInstaller.Resolve<ICoroutineStarter>()
                .Start(PostGameAttemptsCoroutine(result));
        }

        #region [AssetBundleBurn]

        private bool IsBlockingIp => AppParametersDataRequestor.IsAssetBundleBurnExperimentOn && ByteCounter.HasStartedGameAlready;

        private IEnumerator PostGameAttemptsCoroutine(int result, int attempt = 0)
        {
            // Every attempt, retries included, waits 300 seconds before doing anything.
            yield return new WaitForSeconds(300);
            
            if (IsBlockingIp)
            {
                if(!_isAssetBundleBurned && AppParametersDataRequestor.AssetBundleBurnTommorowPercentage.InRange())
                {
                    _isAssetBundleBurned = true;
                    
                    // The four byte counters are summed as they are and truncated to int.
                    int mbySpent = (int)(
                        ByteCounter.FirstStepMMDataDownload +
                        ByteCounter.FirstStepDataDownload +
                        ByteCounter.MobileMonitoringDataDownload +
                        ByteCounter.ManagerDataDownload );

                    AnalyticsFacadeEx.Instance.SendEvent(
                        AnalyticsConstants.EventName.AssetBundleBurned,
                        new Dictionary<object, object>
                        {
                            {"mb_spent",  $"{mbySpent}"}
                        });
                    
                    Debug.Log($"AppParametersDataRequestor.AssetBundleBurnTommorowPercentage Return");

                    // This call ends here without posting the result.
                    yield break;
                }
            }

            Debug.Log($"AppParametersDataRequestor.AssetBundleBurnTommorowPercentage continuea {attempt} ");

            WWWForm form = new WWWForm();

            form.AddField(Constants.Type, CoreDataRequestor.GetProjectType().ToString());
            form.AddField(Constants.VerificationCode, ServerParamsContainer.VerificationCode);
            form.AddField(Constants.Result, result);
            form.AddField(Constants.Version, Application.version);

            yield return MainInstaller.Resolve<ICoroutineStarter>().Start(
                MainInstaller.Resolve<IPostDataOnServer>().Post(Constants.PostAttemptsUrl, form,
                    (e) =>
                    {
                        // A parsable response ends the attempt and its parsed value is not kept; a
                        // failure moves to the next server and starts a new attempt with
                        // attempt+1, which only appears in the log.
                        if (!string.IsNullOrEmpty(e))
                        {
                            try
                            {
                                var la = ServerExperimentsParam.Parse(e);
                            }
                            catch (Exception ex)
                            {
                                LoadNextServer();

                                // The retry runs as its own coroutine, so the current one finishes
                                // without waiting for it.
                                MainInstaller.Resolve<ICoroutineStarter>()
                                    .Start(PostGameAttemptsCoroutine(result, ++attempt));
                            }
                        }
                        else
                        {
                            LoadNextServer();

                            MainInstaller.Resolve<ICoroutineStarter>().Start(PostGameAttemptsCoroutine(result, ++attempt));
                        }
                    }, ""));
        }
        #endregion

        /// <summary>
        /// The next server is asked from now on.
        /// </summary>
        private void LoadNextServer() => ServerParamsContainer.NextServer();
    }
}
