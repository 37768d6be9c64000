/*
 * Counts what happens during one play of a level through EventManager events, and writes it all
 * out when the component is destroyed. Three stores are updated: GlobalPrefs for the whole game, a
 * LevelPrefs keyed by build index alone, and one keyed by build index and the current global
 * difficulty. A win also drives level unlocking: a first completion at difficulty 1 or 2 counts
 * toward the normal or hard total, raises unlock events, and opens a bonus level at ten.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ProgressManager : MonoBehaviour 
{
	// Managers //
	int currentLevel;
	Transform levelEnd;
	GlobalPrefs globalPrefs;
	LevelPrefs levelPrefs;
	LevelPrefs currentLevelPrefs;
	LockedLevels lockedLevels;

	// GLOBAL PLAYER PREFERENCES // 

	bool _deaths;
	int _jumps;
	bool _levelCompleted;
	float _totalDistance;
	int _coins;

	int _globalDifficult;
	bool _audioMaster;
	bool _fin;
	int _normalDone;
	int _hardDone;

	// LEVEL STATUS //

	int _stars;
	int _recordDistance;
	float _recordPosition;
	bool _record;
	int _difficulty;
	int levelWasFinished;

	//EVENTS //
	void OnEnable()
	{		
		EventManager.onPlayerDeath += OnDeath;
		EventManager.onPlayerJump += OnJump;
		EventManager.onPlayerWin += OnWin;
		EventManager.onPickUpStar += OnPickUpStar;
		EventManager.onAudioMaster += AudioMaster;
	}
	void OnDisable()
	{		
		EventManager.onPlayerDeath -= OnDeath;
		EventManager.onPlayerJump -= OnJump;
		EventManager.onPlayerWin -= OnWin;
		EventManager.onPickUpStar -= OnPickUpStar;
		EventManager.onAudioMaster -= AudioMaster;
	}

	void Awake()
	{
		GameObject goEnd = GameObject.FindWithTag ("LevelEndPoint");
		// Falls back to a new object so that levelEnd is never null in RecordDistance.
		levelEnd = goEnd != null ? goEnd.transform : new GameObject ("LevelEndPoint").transform;
		currentLevel = SceneManager.GetActiveScene ().buildIndex;

		lockedLevels = LockedLevels.Instance;

		globalPrefs = GlobalPrefs.Instance; 
		_globalDifficult = globalPrefs.GlobalDifficult;

		levelPrefs = new LevelPrefs (currentLevel);
		currentLevelPrefs = new LevelPrefs (currentLevel, _globalDifficult); 

		_recordDistance = currentLevelPrefs.RecordDistance;
		_difficulty = levelPrefs.levelDif;
		// Completion count at this difficulty, read at load; zero marks a first completion for
		// OnWin.
		levelWasFinished = currentLevelPrefs.LevelCompleted;
		_audioMaster = globalPrefs.AudioMaster;
        _normalDone = globalPrefs.NormalDone;
        _hardDone = globalPrefs.HardDone;

    }
	void OnDestroy()
	{
		// ATTEMPT
		globalPrefs.Attempt++;
		levelPrefs.Attempt++;
		currentLevelPrefs.Attempt++;
		// DEATHS
		if (_deaths) {
			globalPrefs.Deaths++;
			levelPrefs.Deaths++;
			currentLevelPrefs.Deaths++;
		}
		// TIME
		float levelTime = Time.timeSinceLevelLoad;
		globalPrefs.GameTime += levelTime;
		levelPrefs.GameTime += levelTime;
		currentLevelPrefs.GameTime += levelTime;
		// JUMPS
		globalPrefs.Jumps += _jumps;
		levelPrefs.Jumps +=_jumps;
		currentLevelPrefs.Jumps +=_jumps;
		// LEVEL COMPLETED
		if (_levelCompleted) {
			globalPrefs.LevelCompleted++;
			levelPrefs.LevelCompleted++;
			currentLevelPrefs.LevelCompleted++;
		}
		// STARS
		if (_levelCompleted) {
			// Stars are kept only on a completed run, and only when they beat the stored best,
			// checked separately for each store.
			if (_stars > currentLevelPrefs.Stars) {
				currentLevelPrefs.Stars = _stars;
			}
			if (_stars > levelPrefs.Stars) {
				levelPrefs.Stars = _stars;
			}
		}
		// TOTAL DISTANCE
		globalPrefs.TotalDistance += _totalDistance;
		levelPrefs.TotalDistance += _totalDistance;
		currentLevelPrefs.TotalDistance += _totalDistance;
		// COINS
		globalPrefs.Coins +=_coins;
		// LEVEL DISTANCE
		if (_record) {
			// The difficulty-specific record is overwritten whenever a record was set; the
			// level-wide one only when the new value is larger.
			currentLevelPrefs.RecordDistance = _recordDistance;
			currentLevelPrefs.RecordPosition = _recordPosition;
			if (_recordDistance > levelPrefs.RecordDistance) {
				levelPrefs.RecordDistance = _recordDistance;
				levelPrefs.RecordPosition = _recordPosition;
			}
		}

		levelPrefs.levelDif = _difficulty;
        globalPrefs.NormalDone = _normalDone;
        globalPrefs.HardDone = _hardDone;
        globalPrefs.Save ();
		levelPrefs.Save ();
		currentLevelPrefs.Save ();
		lockedLevels.Save ();
	}
	void OnDeath(int deathNumber)
	{
		// Only the last death is kept; death number 0 does not count as a death.
		_deaths = deathNumber !=0 ? true: false;
		// Distance is the player's x at the last death or win, replacing any earlier value.
		_totalDistance = PlayerInfo.position.x;
		RecordDistance (deathNumber);
	}
	void OnJump(bool repeated)
	{
		_jumps++;
	}
	void OnWin(int difficutlNumber)
	{
		_levelCompleted = true;
		_totalDistance = PlayerInfo.position.x;
		_record = true;
		// A win counts as a full 100 record.
		_recordDistance = 100;

		if (_difficulty < _globalDifficult) {
			_difficulty = _globalDifficult;
		}
		// Only the first completion at difficulty 1 advances normal progress.
		if (levelWasFinished == 0 && _globalDifficult == 1) {
            _normalDone++;
            // WinManager maps true to hardModeWasUnlocked and false to newLevelUnlocked; the first
            // seven completions report both, and later ones report only the hard-mode flag.
            if (_normalDone <= 7) {
                EventManager.OnNewLevelUnlocked(true);
                EventManager.OnNewLevelUnlocked(false);
            } else {
                EventManager.OnNewLevelUnlocked(true);
            }
            // The equality test means the bonus unlock fires once, on exactly the tenth first-time
            // completion.
            if (_normalDone == 10) {
                lockedLevels.UnlockBonusLevel_1();
                EventManager.OnUnlockBonusLevel(1);
            }
            lockedLevels.UnlockLevel ();
		}
		if (levelWasFinished == 0 && _globalDifficult == 2) {
            _hardDone++;
            if (_hardDone == 10) {
                lockedLevels.UnlockBonusLevel_2();
                EventManager.OnUnlockBonusLevel(2);
            }
		}
	}
	void OnPickUpStar(Vector3 pos)
	{
		_stars++;
	}
	void OnCoinCollected()
	{
		_coins++;
	}
	void AudioMaster(bool isPlaying)
	{
		if (isPlaying) {
			_audioMaster = true;
		} else {
			_audioMaster = false;
		}
	}

	void MusicOnOff()
	{
	}
	void SoundsOnOff()
	{
	}
	void RecordDistance(int number)
	{
		if (number != 0) {
			float endPosition = levelEnd.transform.position.x;
			// Converts x into a percent of the end point: an end at 200 gives 2 units per percent,
			// so a player at 150 scores 75.
			float precent = endPosition * 0.01f;
			float pos = PlayerInfo.position.x / precent;
			int recordDist = (int)Mathf.Round (pos);
			if (recordDist > _recordDistance) {
				_recordDistance = recordDist;
				// Capped at 100, so a death past the end point still records 100.
				if (recordDist > 100) {
					_recordDistance = 100;
				}
				_record = true;
				_recordPosition = PlayerInfo.position.x;
			}
		}
		
	}
}
