// Stand-in for the SWP slot machine plug-in: three reels of symbol values spun to random stops over some frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SWP_SlotMachine : MonoBehaviour
{
	private const int SpinFrames = 30;
	private const int StopGapFrames = 10;

	public int[][] reels;
	public bool EnableSound;

	public event Action<GameObject> OnMiddleMatch;
	public event Action<GameObject> OnReelsFinished;

	private int[] stops;
	private int spun = -1;

	public void StartStopReels()
	{
		stops = new int[reels.Length];
		for (int i = 0; i < reels.Length; i++)
		{
			stops[i] = UnityEngine.Random.Range(0, reels[i].Length);
		}
		spun = 0;
	}

	public string DisplayMiddleReelValues()
	{
		return string.Join(",", MiddleValues());
	}

	void Update()
	{
		// With three reels all stop together on the 50th Update after StartStopReels (30 plus two
		// gaps of 10); EnableSound plays nothing.
		if (spun < 0 || ++spun < SpinFrames + (reels.Length - 1) * StopGapFrames)
		{
			return;
		}
		spun = -1;
		if (MiddleValues().Distinct().Count() == 1)
		{
			OnMiddleMatch?.Invoke(gameObject);
		}
		OnReelsFinished?.Invoke(gameObject);
	}

	private IEnumerable<int> MiddleValues()
	{
		return reels.Select((reel, i) => reel[stops[i]]);
	}
}
