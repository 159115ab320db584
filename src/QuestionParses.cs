/*
 * Loads tab-separated questions from the "questions" Resources text asset into easy, medium and
 * hard pools, and hands out random questions without repeats. The object survives scene loads, so
 * the pools and playCount carry across scenes. ReturnQuestion asks ReturnQuestionCategory for a
 * pool, draws a random entry and removes it from the pool that was actually used. When any pool
 * empties, all three are rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class QuestionParses : MonoBehaviour 
{
	[System.Serializable]
	public class Question
	{
		public string question;
		public string correctAnswer;
		public List<string>incorrectAnswers = new List<string>();
		public int category;
	}

	private TextAsset qs;

	public int playCount;

	public List<Question> easyQuestions = new List<Question>(); 
	public List<Question> mediumQuestions = new List<Question>();
	public List<Question> hardQuestions = new List<Question>();
	
	/// <summary>
	/// Records which pool ReturnQuestionCategory last returned. RemoveQuestionInCategory needs this
	/// because medium and hard requests can be served from a lower pool.
	/// </summary>
	private int activeDifficulty;

	void Awake () 
	{
		DontDestroyOnLoad(gameObject);
		qs = Resources.Load("questions", typeof(TextAsset)) as TextAsset;
		CreateQuestionPool();
	}

	public int ReturnPlayCount()
	{
		return playCount;
	}
	
	public void IncreasePlayCount()
	{
		playCount++;
	}
	
	void CreateQuestionPool()
	{
		easyQuestions.Clear();
		mediumQuestions.Clear();
		hardQuestions.Clear();

		// Each line needs at least seven tab fields: index 1 question, 2 correct, 3 to 5 wrong
		// answers, 6 difficulty. Empty lines, such as a trailing one, are skipped.
		string[] stringArray = qs.text.Split (new[] {"\n" [0]}, System.StringSplitOptions.RemoveEmptyEntries);
		
		for (int i = 0; i < stringArray.Length; i++) 
		{
			string[] line = stringArray[i].Split("\t"[0]);
			
			Question _tempQuestion = new Question();
			
			_tempQuestion.question = line[1];
			_tempQuestion.correctAnswer = line[2];
			_tempQuestion.incorrectAnswers.Add(line[3]);
			_tempQuestion.incorrectAnswers.Add(line[4]);
			_tempQuestion.incorrectAnswers.Add(line[5]);
			Debug.Log(line[6]);
			// Only the first letter matters: E is easy, M is medium, anything else is hard.
			if (line[6].StartsWith("E"))
			{
				_tempQuestion.category = 0;
				Debug.Log("easy Q");
			}
			else if (line[6].StartsWith("M"))
			{
				_tempQuestion.category = 1;
				Debug.Log("MEDIUM Q");
			}
			else
			{
				_tempQuestion.category = 2;
				Debug.Log("hard Q");
			}
			
			if (_tempQuestion.category == 0)
			{
				easyQuestions.Add(_tempQuestion);	
			}
			else if (_tempQuestion.category == 1)
			{
				mediumQuestions.Add(_tempQuestion);
			}
			else
			{
				hardQuestions.Add(_tempQuestion);
			}
		}
	}

	public List<Question> ReturnQuestionCategory(int difficulty)
	{
		switch (difficulty)
		{
			case 0:
				Debug.Log ("QuesitonCategory:Easy");
				activeDifficulty = 0;
				return easyQuestions;
				
			case 1:
				Debug.Log ("QuesitonCategory:Medium");
				// Range(0, 3) yields 0, 1 or 2, so a medium request gets an easy question one time
				// in three.
				int typeSelect = Random.Range(0, 3); //0:Medium   1:Easy
				if (typeSelect == 1)
				{
					activeDifficulty = 0;
					return easyQuestions;
				}
				else
				{
					activeDifficulty = 1;
					return mediumQuestions;
				}
				
			case 2:
				Debug.Log ("QuesitonCategory:Hard");
				// Same odds here: a hard request gets a medium question one time in three and a
				// hard one otherwise.
				int typeSelect2 = Random.Range(0, 3);
				if (typeSelect2 == 1)
				{
					activeDifficulty = 1;
					return mediumQuestions;
				}
				else
				{
					activeDifficulty = 2;
					return hardQuestions;
				}
				
			// Any other value returns medium without updating activeDifficulty, so the removal
			// that follows uses whichever pool was recorded last.
			default:
				return mediumQuestions;
		}
	}

	public void RemoveQuestionInCategory(int q, int cat)
	{
		switch (cat)
		{
			case 0:
				easyQuestions.RemoveAt(q);
				if (easyQuestions.Count == 0)
				{
					// A rebuild clears and reloads all three pools, which also restores questions
					// already drawn from the other two.
					CreateQuestionPool();
				}
				break;
				
			case 1:
				mediumQuestions.RemoveAt(q);
				if (mediumQuestions.Count == 0)
				{
					CreateQuestionPool();
				}
				break;
				
			case 2:
				hardQuestions.RemoveAt(q);
				if (hardQuestions.Count == 0)
				{
					CreateQuestionPool();
				}
				break;
		}
	}

	public Question ReturnQuestion(int difficulty)
	{
		// The copy keeps the same order, so removing by the same index from the real pool drops
		// exactly the chosen question.
		List<Question> tempQuestionList = new List<Question>(ReturnQuestionCategory( difficulty ));
		int randomNumber = Random.Range (0, tempQuestionList.Count);
		Question _theSelectedQuestion = tempQuestionList[randomNumber];
		RemoveQuestionInCategory ( randomNumber, activeDifficulty );	
		return _theSelectedQuestion;
	}
}
