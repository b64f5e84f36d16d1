/*
 * Wraps a card as a timed task: delegates to its Work and AfterWork methods plus a delay,
 * timeAfter. The methods toggle the owner's casting state and TimeManager's slot-work flag
 * together. InstantWork sets both, and BookingWork and InstantWork_Dummy clear them. EchoWork
 * restores the card's pure cast time from CardManager once castMany reaches zero, and otherwise
 * casts the card again through TimeManager.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

[System.Serializable]
public class TimeTask
{
	public bool isDone_AI = false;
	public Card card;
	public Flow.CharacterDelegate dele_Work;
	public Flow.CharacterDelegate dele_AfterWork;
	public int timeAfter;

	public TimeTask(Card _card)
	{
		card = _card;
		dele_Work = new Flow.CharacterDelegate(card.Work);
		dele_AfterWork = new Flow.CharacterDelegate(card.AfterWork);
		// Without an explicit delay, the task waits the card's own cast time.
		timeAfter = card.castTime;
	}

	public TimeTask(Card _card, int _timeAfter)
	{
		card = _card;
		dele_Work = new Flow.CharacterDelegate(card.Work);
		dele_AfterWork = new Flow.CharacterDelegate(card.AfterWork);
		timeAfter = _timeAfter;
	}

	public void BookingWork()
	{
		card.owner.isCasting = false;
		card.owner.nowCastingCard = null;
		TimeManager.instance.isSlotWorkNow = false;
		card.SetAfterImage();
	}

	public void InstantWork()
	{
		card.owner.isCasting = true;
		card.owner.nowCastingCard = card;
		TimeManager.instance.isSlotWorkNow = true;
	}

	public void InstantWork_Dummy()
	{
		card.owner.isCasting = false;
		card.owner.nowCastingCard = null;
		TimeManager.instance.isSlotWorkNow = false;
	}

	public void EchoWork()
	{
		if (card.castMany <= 0)
		{
			TimeManager.instance.isNeedShowAll = true;
			card.castTime_Pure = CardManager.instance.GetCastTime(card.cardPackType, card.cardIndex);
		}

		else
		{
			card.castTime_Pure = 0;

			TimeManager.instance.Cast(card, card.owner);
		}
	}
}
