/*
 * Turns elapsed time into a sprite: the index is time divided by frameDuration, which getKeyFrame
 * wraps or clamps into keyFrames, and which isAnimationFinished compares with the last frame.
 */
using UnityEngine;

/// <summary>
/// Frame animation: each key frame lasts frameDuration seconds.
/// </summary>
public class HAnimation
{
	private Sprite[] keyFrames = new Sprite[0];
	private float frameDuration;

	public HAnimation()
	{
	}

	public HAnimation(float _frameDuration, params Sprite[] _keyFrames)
	{
		frameDuration = _frameDuration;
		keyFrames = _keyFrames;
	}

	public void SetKeyFrames(params Sprite[] _keyFrames)
	{
		keyFrames = _keyFrames;
	}

	public void SetFrameDuration(float _frameDuration)
	{
		frameDuration = _frameDuration;
	}

	public int getKeyFrameIndex(float _tiempo)
	{
		// The cast truncates, so 0.29 s at 0.1 s per frame gives frame 2.
		return (int)(_tiempo / frameDuration);
	}

	/// <summary>
	/// Looping wraps around; otherwise the last frame holds.
	/// </summary>
	public Sprite getKeyFrame(float _tiempo, bool _looping)
	{
		int index = getKeyFrameIndex(_tiempo);
		if (_looping)
		{
			// With 4 frames, index 5 wraps to 1.
			index = index % keyFrames.Length;
		}
		else if (index > keyFrames.Length - 1)
		{
			index = keyFrames.Length - 1;
		}
		return keyFrames[index];
	}

	public bool isAnimationFinished(float _tiempo)
	{
		return getKeyFrameIndex(_tiempo) > keyFrames.Length - 1;
	}
}
