using System.Collections.Generic;
using System;
using BrataRen.MergeDragons;

/// <summary>
/// Versioned binary save for one level. Write always emits the current Format, and Read accepts
/// older formats and fills in defaults for missing sections.
/// </summary>
public class SaveData_Level : IBinarySerialization {

	public static SaveData_Level CurrentLoadedData = null;

	/// <summary>
	/// Bump this whenever a field is appended. Read must gate the new field on the format and give
	/// older saves a default.
	/// </summary>
	public const int Format = 7;	

	// format 1:
	public int m_currentPoints;
	public SaveData_Board m_boardData;
	public List<SaveData_DrawnObject> m_drawnObjectsData;

	// format 2:
	public SaveData_Camera m_cameraData;

	// format 3:
	public List<SaveData_Goal> m_goals;

	// format 4:
	public SaveData_Timer m_playTimeData;
	public bool m_enemyDirector_exists;
	public SaveData_EnemyDirector m_enemyDirector;
	public bool m_rewardsSavedToFile;

	// format 5:
	public int m_mapVersion = -1;
 
	// format 6:
	public bool m_levelComplete;

	// format 7
	public float m_timeRemaining; //Time remaining to finish the level. < 0 means not applicable.

	public int m_numTimePurchases;

	// Method Implementation

	public SaveData_Level() {

	}

	public SaveData_Level(GGBinaryReader r) {
		Read(r);
	}

	public static void DisposeLoadedData() {
		CurrentLoadedData = null;
		Globals.GarbageCollect();
	}

	// interface implementation
	public void Write(GGBinaryWriter w) {
		w.Write(Format);

		// The map version follows the format directly so ReadOnlyToMapVersion can stop early. This
		// order must match Read.
		w.Write(m_mapVersion);

		w.Write(m_currentPoints);

		m_boardData.Write(w);

		w.Write(m_drawnObjectsData.Count);
		foreach(SaveData_DrawnObject currDrawnObject in m_drawnObjectsData) {
			currDrawnObject.Write(w);
		}

		m_cameraData.Write(w);

		w.Write(m_goals.Count);
		foreach (SaveData_Goal currGoal in m_goals) {
			currGoal.Write(w);
		}

		// Format 4
		m_playTimeData.Write(w);
		w.Write(m_enemyDirector_exists);
		// The director is written only when the flag is set, and Read depends on the same flag.
		if (m_enemyDirector_exists) {
			m_enemyDirector.Write(w);
		}
		w.Write(m_rewardsSavedToFile);

		// Format 6
		w.Write(m_levelComplete);

		// Format 7
		w.Write(m_timeRemaining);
		w.Write(m_numTimePurchases);
	}

	// Used by the MergeData to know which map a level is saved to.
	public int ReadOnlyToMapVersion(GGBinaryReader r) {
		Read(r, true);
		return m_mapVersion;
	}

	public void Read(GGBinaryReader r) {
		Read(r, false);
	}

	/// <summary>
	/// The field order here must mirror Write exactly, because each section depends on the stream
	/// position the one before it leaves.
	/// </summary>
	void Read(GGBinaryReader r, bool stopAfterMapVersionObtained) {
		int readerFormat = r.Read<int>();

		if (readerFormat >= 5) {
			m_mapVersion = r.Read<int>();
		}

		if (stopAfterMapVersionObtained) {
			return;
		}

		// actually read the stream data
		if(readerFormat >= 1) {
			m_currentPoints = r.Read<int>();
			m_boardData = new SaveData_Board(r);

			// DrawnObject data:
			int numDrawnObjects = r.Read<int>();
			m_drawnObjectsData = new List<SaveData_DrawnObject>();
			for(int iCurrDrawnObjDataRead = 0; iCurrDrawnObjDataRead < numDrawnObjects; iCurrDrawnObjDataRead++) {
				m_drawnObjectsData.Add(new SaveData_DrawnObject(r));
			}
		}	
		
		// camera data:
		if(readerFormat >= 2) {
			m_cameraData = new SaveData_Camera(r);
		} else {
			m_cameraData = new SaveData_Camera();
		}

		// goal data:
		m_goals = new List<SaveData_Goal>(); // Ensure that decoding never fails with null exception error.
		if(readerFormat >= 3) {
			int numGoals = r.Read<int>();

			for(int iGoal = 0; iGoal < numGoals; iGoal++) {
				try {
					m_goals.Add(new SaveData_Goal(r));
				} catch(Exception) {
					GuiManager.ErrorMessage("Error loading goals for this level. Expected " + numGoals + " goals, but only found " + iGoal +
						".\nWill let the rest of the goals reset to default data.");
					readerFormat = 3; // the stream position is lost, so the later sections take their defaults
					break;
				}
			}
		}

		// Format 4
		if (readerFormat >= 4) {
			TryLoadFormat_4_Data(r);
		}else {
			FailedToLoadFormat_4_Data_UseDefaults();
		}

		// Format 6
		if (readerFormat >= 6) {
			TryLoadFormat_6_Data(r);
		} else {
			FailedToLoadFormat_6_Data_UseDefaults();
		}

		// Format 7
		if (readerFormat >= 7) {
			this.m_timeRemaining = r.Read<float>();
			this.m_numTimePurchases = r.Read<int>();
		} else {
			// -1 marks the time limit as not applicable for older saves.
			this.m_timeRemaining = -1f;
			this.m_numTimePurchases = 0; // we don't have enough data to calculate this
		}
	}

	void TryLoadFormat_4_Data(GGBinaryReader r) {
		try {
			m_playTimeData = new SaveData_Timer(r);
			m_enemyDirector_exists = r.Read<bool>();
			if(m_enemyDirector_exists) {
				m_enemyDirector = new SaveData_EnemyDirector(r);
			}
			m_rewardsSavedToFile = r.Read<bool>();
		} catch(Exception) {
			GuiManager.ErrorMessage("Failed to load Format 4 data for current level. Using default values.");
			FailedToLoadFormat_4_Data_UseDefaults();
		}
	}

	/// <summary>
	/// The timer gets a default and the director is marked absent. The rewards flag keeps its current
	/// value, which is false on a new instance.
	/// </summary>
	void FailedToLoadFormat_4_Data_UseDefaults() {
		Timer newTimer = new Timer();
		this.m_playTimeData = newTimer.GetSaveDataObject();
		this.m_enemyDirector_exists = false;
	}

	void TryLoadFormat_6_Data(GGBinaryReader r) {
		try {
			m_levelComplete = r.Read<bool>();
		} catch (Exception) {
			GuiManager.ErrorMessage("Failed to load Format 6 data for current level. Using default values.");
			FailedToLoadFormat_6_Data_UseDefaults();
		}
	}

	void FailedToLoadFormat_6_Data_UseDefaults() {
		m_levelComplete = false;
	}

}
