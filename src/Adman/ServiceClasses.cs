/*
 * Declares the shared types of an ad playback module: an app-type enum outside the namespace, a
 * state enum covering fetch, quartile progress, playback and error, a tag-name enum, and delegate
 * types for callbacks.
 */
using UnityEngine;


public enum AppType
{
	GooglePlay_iOsFree, 
	Amazon_iOsFull
}

namespace Adman
{
	public enum AdmanState
	{
		Initial,
		FetchingInfo,

		FirstQuartile,
		Midpoint,
		SecondQuartile,
		ThirdQuartile,

		ReadyForPlayback,
		MissingAd,
		PlaybackAction,    
		Playing,
		Rewind,
		Paused,
		Impression,

		PlaybackStarted,
		PlaybackResumed,
		PlaybackStopped,
		PlaybackCompleted,

		Error
	}

	public enum TagName
	{
		CompanionAds,
		Duration,
		Impression,
		Creative,
		TrackingEvents,
		StaticResource,
		MediaFiles,
		Extensions
	}

	public delegate void OnSuccessDelegate(AdmanData data);
	public delegate void OnErrorDelegate(string msg);

	public interface IAdmanSource
	{
		/// <summary>
		/// Request returns nothing; its outcome is reported only through the OnSuccess event with
		/// AdmanData or the OnFail event with a message.
		/// </summary>
		void Request(AdmanId id, UserId userId, string preview);

		event OnErrorDelegate OnFail;
		event OnSuccessDelegate OnSuccess;
	}

	public delegate void BannerEmptyDelegate();
	public delegate void BannerStringDelegate(string val);
	public delegate void ChangeProgressDelegate(float position, float length);
	public delegate void StateChangedDelegate(AdmanState state);
}
