using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the per-second countdowns for the speed and damage boosters, kept in player_ST.BoosterSpeed
/// and BoosterDamage.
/// </summary>
public class JellyManager : SingleToneBase<JellyManager>
{
    // Use this for initialization

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Adds 1800 ticks, which is 30 minutes at one tick per second, and starts a countdown. A
    /// chain still waiting out its last second is stopped first, so one chain counts down.
    /// </summary>
    public void OnBoosterSpeed()
    {
        SingleToneBase<GameManager>.Instance.player_ST.BoosterSpeed += 1800;
        StopCoroutine("BoosterSpeed");
        StartCoroutine("BoosterSpeed");
    }
    /// <summary>
    /// Resumes the countdown without adding time, for a booster that already has time left.
    /// </summary>
    public void StartBoosterSpeed()
    {
        StartCoroutine("BoosterSpeed");
    }

    public void OnBoosterDamage()
    {
        SingleToneBase<GameManager>.Instance.player_ST.BoosterDamage += 1200;
        StopCoroutine("BoosterDamage");
        StartCoroutine("BoosterDamage");
    }
    public void StartBoosterDamage()
    {
        StartCoroutine("BoosterDamage");
    }

    /// <summary>
    /// Takes one tick, waits a second, then restarts itself by name while time remains.
    /// StopCoroutine("BoosterSpeed") can therefore stop the chain.
    /// </summary>
    IEnumerator BoosterSpeed()
    {
        SingleToneBase<GameManager>.Instance.player_ST.BoosterSpeed--;
        yield return new WaitForSeconds(1f);
        // The exact-zero test ends the chain. The counter is decremented before this test, so a
        // chain started with 0 left goes to -1 and never meets it.
        if (SingleToneBase<GameManager>.Instance.player_ST.BoosterSpeed != 0)
            StartCoroutine("BoosterSpeed");
    }

    IEnumerator BoosterDamage()
    {
        SingleToneBase<GameManager>.Instance.player_ST.BoosterDamage--;
        yield return new WaitForSeconds(1f);
        if (SingleToneBase<GameManager>.Instance.player_ST.BoosterDamage != 0)
            StartCoroutine("BoosterDamage");
    }
}
