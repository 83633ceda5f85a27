using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LootJournal : MonoBehaviour
{

	private List<LootMessage> _messages;
	public float baseTime = 5f;
	private Text _text;

	public float slowUpdateRate = 1f;

	public List<LootMessage> messages
	{
		get
		{
			if(_messages == null)
			{
				_messages = new List<LootMessage>();
			}
			return _messages;
		}
	}

	public Text text
	{
		get
		{
			if(_text == null)
			{
				_text = GetComponentInChildren<Text>();
			}
			return _text;
		}
	}

	/// <summary>
	/// Messages queued before Start, while the journal was first shown, get their full time again.
	/// </summary>
	void Start()
	{
		foreach(LootMessage lm in messages)
		{
			lm.time = baseTime;
		}
		InvokeRepeating("SlowUpdate", slowUpdateRate, slowUpdateRate);
	}

	/// <summary>
	/// Each tick subtracts the tick length from every message and drops the expired ones; with
	/// baseTime 5 and rate 1 a message shows for about five ticks.
	/// </summary>
	void SlowUpdate()
	{
		if(gameObject.activeInHierarchy) // do not update if disabled
		{
			StringBuilder sb = new StringBuilder();
			for(int i = 0; i < messages.Count; ++i)
			{
				messages[i].time -= slowUpdateRate;
				if(messages[i].time > 0f)
				{
					sb.AppendLine(messages[i].text);
				}
				else
				{
					messages.RemoveAt(i);
					// Step back after removal so the next message, now shifted into this index, is
					// not skipped.
					--i;
				}
			}

			if(messages.Count > 0)
			{
				text.text = sb.ToString();
			}
			else
			{
				// With no messages left the journal hides itself; AddText with on true shows it
				// again.
				Hide();
			}
		}
	}

	public void Hide()
	{
		messages.Clear();
		gameObject.SetActive(false);
	}

	public void AddText(string str, bool on)
	{
		gameObject.SetActive(on);
		AddText(str);
	}

	public void AddText(string str)
	{
		LootMessage lm = new LootMessage(str, baseTime);
		messages.Add(lm);
		// Updating right away shows the new line at once; each message first gets back the tick
		// that this update takes off.
		foreach(LootMessage m in messages)
		{
			m.time += slowUpdateRate;
		}
		SlowUpdate();
	}
}

public class LootMessage
{
	public string text;
	public float time;

	public LootMessage(){}
	public LootMessage(string txt, float tm)
	{
		text = txt;
		time = tm;
	}
}
