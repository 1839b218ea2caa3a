using System;
using System.Collections.Generic;

/// <summary>
/// The unlocked achievements. CurrentConfig stores them as ToString gives them, their names
/// separated by commas, and reads them back through the constructor; null or empty is none.
/// </summary>
public class Achievements {
	private List<Achievement> unlocked = new List<Achievement>();

	public Achievements(string saved) {
		if (string.IsNullOrEmpty(saved)) {
			return;
		}
		foreach (string name in saved.Split(',')) {
			unlocked.Add((Achievement) Enum.Parse(typeof(Achievement), name));
		}
	}

	public bool isUnlocked(Achievement a) {
		return unlocked.Contains(a);
	}

	public override string ToString() {
		return string.Join(",", unlocked.ConvertAll(a => a.ToString()).ToArray());
	}
}
