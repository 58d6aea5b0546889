/*
 * Keeps separate scale factors for game and GUI time, both starting at 1, and derives per-frame
 * scaled deltas from Unity's Time.deltaTime. gameTime starts at Time.time on awake and grows by
 * the scaled game delta each frame. Setting gameTimeScale raises event_GameTimeScaleChanged only
 * when the value actually changes.
 */
using UnityEngine;

namespace TimeManagerEngine
{
public class AppTimer : wqGlobalSingletonBehaviour<AppTimer> {

    public event System.Action<float> event_GameTimeScaleChanged;

    float _guiTimeScale;

    float _gameTimeScale;

    public float gameTime = 0;

    public float gameDTime {
        get { return Time.deltaTime * _gameTimeScale; }
    }

    public float guiDTime {
        get {
            return Time.deltaTime * _guiTimeScale;
        }
    }

    public float guiTimeScale {
        set {
            _guiTimeScale = value;
        }
        get { return _guiTimeScale; }
    }

    public float gameTimeScale {
        set {
            // Values approximately equal to the current scale are ignored entirely: neither stored
            // nor announced.
            if (!Mathf.Approximately(_gameTimeScale, value)) {
                _gameTimeScale = value;
                if (event_GameTimeScaleChanged != null) {
                    event_GameTimeScaleChanged(value);
                }
            }
        }
        get { return _gameTimeScale; }
    }

    public override void DoAwake() {
        base.DoAwake();

        _gameTimeScale = 1;
        _guiTimeScale = 1;
        gameTime = Time.time;
    }

    void Update() {
        // With scale 2 and a 0.016 s frame, gameTime grows by 0.032; scale 0 freezes it.
        gameTime += gameDTime;
    }

}
}
