/*
 * Reads one Quanonia.All message from a protobuf-net ProtoReader, as a hand-written Read overload
 * of the ProtoSerializer type model. A loop pulls field headers until the reader reports no more
 * fields. Field numbers 1 to 74 each map to one list member of All, and every other number is kept
 * as extension data on the instance. Each list field reads runs of consecutive same-numbered
 * entries in an inner loop. Each entry is wrapped in StartSubItem and EndSubItem and decoded by
 * the Read overload for its element type, which is called with null. The All object is created
 * lazily: when the first field arrives, or at the end if none did, and it is noted on the reader
 * before anything is read into it.
 */
using System;
using System.Collections.Generic;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Takes the object to fill, or null to have one built, plus a reader positioned at the first
	/// field of an All message. It returns the filled object and never returns null. This method
	/// consumes the field headers and hands each element body to a per-type Read overload. Those
	/// overloads share the same reader, so every call is wrapped in a sub-item bracket that brings
	/// the reader back to this message's level before the next header is read.
	/// </summary>
	static Quanonia.All Read(Quanonia.All instance, ProtoBuf.ProtoReader reader)
	{
		// Holds the field number from the header just read; any value of 0 or below ends the
		// message.
		int num;
		// ReadFieldHeader returns 0 when the current message or the stream has no more fields. An
		// empty message therefore skips the loop entirely and falls through to the null check at
		// the end.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// Dispatches on the field number alone. Numbers 1 to 74 each have their own case, and
			// any other positive number goes to default.
			switch (num)
			{
			// Field numbers with no case, such as 75 or 200, land here so that their bytes are
			// kept rather than dropped.
			default:
				// The instance must exist to receive the extension data, so it is created here if
				// no earlier field created it.
				if (instance == null)
				{
					Quanonia.All obj = new Quanonia.All();
					// NoteObject registers the new object with the reader before any data goes
					// into it. Every creation site in this method uses the same create, note,
					// assign order.
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
					instance = obj;
				}
				// AppendExtensionData stores the current unknown field on the instance, which also
				// moves the reader past that field's body.
				reader.AppendExtensionData(instance);
				// break leaves the switch, and the while loop then reads the next header. This has
				// the same effect as the continue used by the list cases.
				break;
			// Field 1 holds repeated Quanonia.ActiveSkill messages for active_skill. Cases 2 to 74
			// repeat this exact shape with a different field number, member and element type.
			case 1:
			{
				// Each case checks the instance itself because any field may be the first to
				// arrive. Once one case has created it, these checks are skipped for the rest of
				// the message.
				if (instance == null)
				{
					Quanonia.All obj2 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj2, reader);
					instance = obj2;
				}
				// Fetches the list the instance currently holds. If a caller-supplied object
				// already has entries here, the new items are added after them.
				List<Quanonia.ActiveSkill> active_skill = instance.active_skill;
				// When the member is null, a new empty local list is created to receive the items.
				if (active_skill == null)
				{
					active_skill = new List<Quanonia.ActiveSkill>();
				}
				// Saves this field's number so that TryReadFieldHeader below can tell a repeat of
				// this field from a different one.
				int fieldNumber = reader.FieldNumber;
				// A do loop is used because the outer while has already consumed the header of the
				// first element. For headers 1, 1, 1, 3, this loop reads three ActiveSkill items
				// and leaves header 3 for the outer loop.
				do
				{
					List<Quanonia.ActiveSkill> list = active_skill;
					// StartSubItem reads the length prefix and limits the reader to this element's
					// bytes. The returned token must be passed to the matching EndSubItem.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing null supplies no existing element, so the value comes entirely from
					// the ActiveSkill overload of Read.
					Quanonia.ActiveSkill value = Read((Quanonia.ActiveSkill)null, reader);
					// EndSubItem closes the element's limit, so the next header read belongs to
					// All again and not to the element.
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					// Elements are appended in the order they appear on the wire.
					list.Add(value);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// continue returns straight to the while loop. TryReadFieldHeader does not consume
				// a header that does not match, so the outer ReadFieldHeader reads that header
				// next.
				continue;
			}
			// Field 2 reads into adventure_resource. Its element type AdventureResourceEntry is
			// nested inside All; every other element type here sits directly under Quanonia.
			case 2:
			{
				if (instance == null)
				{
					Quanonia.All obj3 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj3, reader);
					instance = obj3;
				}
				List<Quanonia.All.AdventureResourceEntry> adventure_resource = instance.adventure_resource;
				if (adventure_resource == null)
				{
					adventure_resource = new List<Quanonia.All.AdventureResourceEntry>();
				}
				int fieldNumber2 = reader.FieldNumber;
				do
				{
					List<Quanonia.All.AdventureResourceEntry> list2 = adventure_resource;
					ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
					// The cast on null selects the AdventureResourceEntry overload of Read at
					// compile time. Removing the cast would make the call ambiguous among the many
					// Read overloads.
					Quanonia.All.AdventureResourceEntry value2 = Read((Quanonia.All.AdventureResourceEntry)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token2, reader);
					list2.Add(value2);
				}
				while (reader.TryReadFieldHeader(fieldNumber2));
				continue;
			}
			// Field 3 reads Quanonia.Ap entries into ap, using the same create, fetch-or-new-list
			// and run-reading steps as field 1.
			case 3:
			{
				if (instance == null)
				{
					Quanonia.All obj4 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj4, reader);
					instance = obj4;
				}
				List<Quanonia.Ap> ap = instance.ap;
				if (ap == null)
				{
					ap = new List<Quanonia.Ap>();
				}
				int fieldNumber3 = reader.FieldNumber;
				// Suppose headers arrive as 3, 4, 3. The first 3 is read here, 4 ends this run and
				// goes to case 4, and the second 3 re-enters this case and runs all of its steps
				// again.
				do
				{
					List<Quanonia.Ap> list3 = ap;
					ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Ap value3 = Read((Quanonia.Ap)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token3, reader);
					list3.Add(value3);
				}
				while (reader.TryReadFieldHeader(fieldNumber3));
				continue;
			}
			// Field 4 fills appointment with Quanonia.Appointment entries.
			case 4:
			{
				if (instance == null)
				{
					Quanonia.All obj5 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj5, reader);
					instance = obj5;
				}
				List<Quanonia.Appointment> appointment = instance.appointment;
				if (appointment == null)
				{
					appointment = new List<Quanonia.Appointment>();
				}
				int fieldNumber4 = reader.FieldNumber;
				do
				{
					List<Quanonia.Appointment> list4 = appointment;
					ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Appointment value4 = Read((Quanonia.Appointment)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token4, reader);
					list4.Add(value4);
				}
				while (reader.TryReadFieldHeader(fieldNumber4));
				continue;
			}
			// Field 5 fills appointment_message. Across the table, field numbers rise with the
			// member names in alphabetical order, so this entry follows appointment.
			case 5:
			{
				if (instance == null)
				{
					Quanonia.All obj6 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj6, reader);
					instance = obj6;
				}
				List<Quanonia.AppointmentMessage> appointment_message = instance.appointment_message;
				if (appointment_message == null)
				{
					appointment_message = new List<Quanonia.AppointmentMessage>();
				}
				int fieldNumber5 = reader.FieldNumber;
				do
				{
					List<Quanonia.AppointmentMessage> list5 = appointment_message;
					ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.AppointmentMessage value5 = Read((Quanonia.AppointmentMessage)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token5, reader);
					list5.Add(value5);
				}
				while (reader.TryReadFieldHeader(fieldNumber5));
				continue;
			}
			// Field 6 reads awakening_receipe, spelled as in the member and type names. The case
			// label, not the name, decides which bytes go here.
			case 6:
			{
				if (instance == null)
				{
					Quanonia.All obj7 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj7, reader);
					instance = obj7;
				}
				List<Quanonia.AwakeningReceipe> awakening_receipe = instance.awakening_receipe;
				if (awakening_receipe == null)
				{
					awakening_receipe = new List<Quanonia.AwakeningReceipe>();
				}
				int fieldNumber6 = reader.FieldNumber;
				do
				{
					List<Quanonia.AwakeningReceipe> list6 = awakening_receipe;
					ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.AwakeningReceipe value6 = Read((Quanonia.AwakeningReceipe)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token6, reader);
					list6.Add(value6);
				}
				while (reader.TryReadFieldHeader(fieldNumber6));
				continue;
			}
			// Field 7 fills banner with Quanonia.Banner entries.
			case 7:
			{
				if (instance == null)
				{
					Quanonia.All obj8 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj8, reader);
					instance = obj8;
				}
				List<Quanonia.Banner> banner = instance.banner;
				if (banner == null)
				{
					banner = new List<Quanonia.Banner>();
				}
				int fieldNumber7 = reader.FieldNumber;
				do
				{
					List<Quanonia.Banner> list7 = banner;
					// Each pass of the do loop opens and closes its own token, so tokens are never
					// shared between elements of one run.
					ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Banner value7 = Read((Quanonia.Banner)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token7, reader);
					list7.Add(value7);
				}
				while (reader.TryReadFieldHeader(fieldNumber7));
				continue;
			}
			// Field 8 fills birth_festival with Quanonia.BirthFestival entries.
			case 8:
			{
				if (instance == null)
				{
					Quanonia.All obj9 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj9, reader);
					instance = obj9;
				}
				List<Quanonia.BirthFestival> birth_festival = instance.birth_festival;
				if (birth_festival == null)
				{
					birth_festival = new List<Quanonia.BirthFestival>();
				}
				int fieldNumber8 = reader.FieldNumber;
				do
				{
					List<Quanonia.BirthFestival> list8 = birth_festival;
					ProtoBuf.SubItemToken token8 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.BirthFestival value8 = Read((Quanonia.BirthFestival)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token8, reader);
					list8.Add(value8);
				}
				while (reader.TryReadFieldHeader(fieldNumber8));
				continue;
			}
			// Field 9 fills birth_player. Its locals, such as fieldNumber9 and token9, are scoped
			// by the case's braces, so cases do not interfere with each other.
			case 9:
			{
				if (instance == null)
				{
					Quanonia.All obj10 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj10, reader);
					instance = obj10;
				}
				List<Quanonia.BirthPlayer> birth_player = instance.birth_player;
				if (birth_player == null)
				{
					birth_player = new List<Quanonia.BirthPlayer>();
				}
				int fieldNumber9 = reader.FieldNumber;
				do
				{
					List<Quanonia.BirthPlayer> list9 = birth_player;
					ProtoBuf.SubItemToken token9 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.BirthPlayer value9 = Read((Quanonia.BirthPlayer)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token9, reader);
					list9.Add(value9);
				}
				while (reader.TryReadFieldHeader(fieldNumber9));
				continue;
			}
			// Field 10 fills boost. Three back-to-back field 10 headers take one pass of this
			// case: the first header is read by the outer ReadFieldHeader and the next two by
			// TryReadFieldHeader.
			case 10:
			{
				if (instance == null)
				{
					Quanonia.All obj11 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj11, reader);
					instance = obj11;
				}
				List<Quanonia.Boost> boost = instance.boost;
				if (boost == null)
				{
					boost = new List<Quanonia.Boost>();
				}
				int fieldNumber10 = reader.FieldNumber;
				do
				{
					List<Quanonia.Boost> list10 = boost;
					ProtoBuf.SubItemToken token10 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Boost value10 = Read((Quanonia.Boost)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token10, reader);
					list10.Add(value10);
				}
				while (reader.TryReadFieldHeader(fieldNumber10));
				continue;
			}
			// Field 11 fills campaign with Quanonia.Campaign entries.
			case 11:
			{
				if (instance == null)
				{
					Quanonia.All obj12 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj12, reader);
					instance = obj12;
				}
				List<Quanonia.Campaign> campaign = instance.campaign;
				if (campaign == null)
				{
					campaign = new List<Quanonia.Campaign>();
				}
				int fieldNumber11 = reader.FieldNumber;
				do
				{
					List<Quanonia.Campaign> list11 = campaign;
					ProtoBuf.SubItemToken token11 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Campaign value11 = Read((Quanonia.Campaign)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token11, reader);
					list11.Add(value11);
				}
				while (reader.TryReadFieldHeader(fieldNumber11));
				continue;
			}
			// Field 12 fills campaign_chapter with Quanonia.CampaignChapter entries.
			case 12:
			{
				if (instance == null)
				{
					Quanonia.All obj13 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj13, reader);
					instance = obj13;
				}
				List<Quanonia.CampaignChapter> campaign_chapter = instance.campaign_chapter;
				if (campaign_chapter == null)
				{
					campaign_chapter = new List<Quanonia.CampaignChapter>();
				}
				int fieldNumber12 = reader.FieldNumber;
				do
				{
					List<Quanonia.CampaignChapter> list12 = campaign_chapter;
					ProtoBuf.SubItemToken token12 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.CampaignChapter value12 = Read((Quanonia.CampaignChapter)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token12, reader);
					list12.Add(value12);
				}
				while (reader.TryReadFieldHeader(fieldNumber12));
				continue;
			}
			// Field 13 fills campaign_reward with Quanonia.CampaignReward entries.
			case 13:
			{
				if (instance == null)
				{
					Quanonia.All obj14 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj14, reader);
					instance = obj14;
				}
				List<Quanonia.CampaignReward> campaign_reward = instance.campaign_reward;
				if (campaign_reward == null)
				{
					campaign_reward = new List<Quanonia.CampaignReward>();
				}
				int fieldNumber13 = reader.FieldNumber;
				do
				{
					List<Quanonia.CampaignReward> list13 = campaign_reward;
					ProtoBuf.SubItemToken token13 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.CampaignReward value13 = Read((Quanonia.CampaignReward)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token13, reader);
					list13.Add(value13);
				}
				while (reader.TryReadFieldHeader(fieldNumber13));
				continue;
			}
			// Field 14 fills card with Quanonia.Card entries, one sub-item per element.
			case 14:
			{
				if (instance == null)
				{
					Quanonia.All obj15 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj15, reader);
					instance = obj15;
				}
				List<Quanonia.Card> card = instance.card;
				if (card == null)
				{
					card = new List<Quanonia.Card>();
				}
				int fieldNumber14 = reader.FieldNumber;
				do
				{
					List<Quanonia.Card> list14 = card;
					ProtoBuf.SubItemToken token14 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Card value14 = Read((Quanonia.Card)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token14, reader);
					list14.Add(value14);
				}
				while (reader.TryReadFieldHeader(fieldNumber14));
				continue;
			}
			// Field 15 fills card_max_level with Quanonia.CardMaxLevel entries.
			case 15:
			{
				if (instance == null)
				{
					Quanonia.All obj16 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj16, reader);
					instance = obj16;
				}
				List<Quanonia.CardMaxLevel> card_max_level = instance.card_max_level;
				if (card_max_level == null)
				{
					card_max_level = new List<Quanonia.CardMaxLevel>();
				}
				int fieldNumber15 = reader.FieldNumber;
				do
				{
					List<Quanonia.CardMaxLevel> list15 = card_max_level;
					ProtoBuf.SubItemToken token15 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.CardMaxLevel value15 = Read((Quanonia.CardMaxLevel)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token15, reader);
					list15.Add(value15);
				}
				while (reader.TryReadFieldHeader(fieldNumber15));
				continue;
			}
			// Field 16 fills card_picture_release with Quanonia.CardPictureRelease entries.
			case 16:
			{
				if (instance == null)
				{
					Quanonia.All obj17 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj17, reader);
					instance = obj17;
				}
				List<Quanonia.CardPictureRelease> card_picture_release = instance.card_picture_release;
				if (card_picture_release == null)
				{
					card_picture_release = new List<Quanonia.CardPictureRelease>();
				}
				int fieldNumber16 = reader.FieldNumber;
				do
				{
					List<Quanonia.CardPictureRelease> list16 = card_picture_release;
					ProtoBuf.SubItemToken token16 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.CardPictureRelease value16 = Read((Quanonia.CardPictureRelease)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token16, reader);
					list16.Add(value16);
				}
				while (reader.TryReadFieldHeader(fieldNumber16));
				continue;
			}
			// Field 17 fills card_property with Quanonia.CardProperty entries.
			case 17:
			{
				if (instance == null)
				{
					Quanonia.All obj18 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj18, reader);
					instance = obj18;
				}
				List<Quanonia.CardProperty> card_property = instance.card_property;
				if (card_property == null)
				{
					card_property = new List<Quanonia.CardProperty>();
				}
				int fieldNumber17 = reader.FieldNumber;
				do
				{
					List<Quanonia.CardProperty> list17 = card_property;
					ProtoBuf.SubItemToken token17 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.CardProperty value17 = Read((Quanonia.CardProperty)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token17, reader);
					list17.Add(value17);
				}
				while (reader.TryReadFieldHeader(fieldNumber17));
				continue;
			}
			// Field 18 fills challenge with Quanonia.Challenge entries.
			case 18:
			{
				if (instance == null)
				{
					Quanonia.All obj19 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj19, reader);
					instance = obj19;
				}
				List<Quanonia.Challenge> challenge = instance.challenge;
				if (challenge == null)
				{
					challenge = new List<Quanonia.Challenge>();
				}
				int fieldNumber18 = reader.FieldNumber;
				do
				{
					List<Quanonia.Challenge> list18 = challenge;
					ProtoBuf.SubItemToken token18 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Challenge value18 = Read((Quanonia.Challenge)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token18, reader);
					list18.Add(value18);
				}
				while (reader.TryReadFieldHeader(fieldNumber18));
				continue;
			}
			// Field 19 fills chapter. This is separate from field 12, campaign_chapter, and field
			// 20, chapter_term, which each have their own list and element type.
			case 19:
			{
				if (instance == null)
				{
					Quanonia.All obj20 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj20, reader);
					instance = obj20;
				}
				List<Quanonia.Chapter> chapter = instance.chapter;
				if (chapter == null)
				{
					chapter = new List<Quanonia.Chapter>();
				}
				int fieldNumber19 = reader.FieldNumber;
				do
				{
					List<Quanonia.Chapter> list19 = chapter;
					ProtoBuf.SubItemToken token19 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Chapter value19 = Read((Quanonia.Chapter)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token19, reader);
					list19.Add(value19);
				}
				while (reader.TryReadFieldHeader(fieldNumber19));
				continue;
			}
			// Field 20 fills chapter_term with Quanonia.ChapterTerm entries.
			case 20:
			{
				if (instance == null)
				{
					Quanonia.All obj21 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj21, reader);
					instance = obj21;
				}
				List<Quanonia.ChapterTerm> chapter_term = instance.chapter_term;
				if (chapter_term == null)
				{
					chapter_term = new List<Quanonia.ChapterTerm>();
				}
				int fieldNumber20 = reader.FieldNumber;
				do
				{
					List<Quanonia.ChapterTerm> list20 = chapter_term;
					ProtoBuf.SubItemToken token20 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.ChapterTerm value20 = Read((Quanonia.ChapterTerm)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token20, reader);
					list20.Add(value20);
				}
				while (reader.TryReadFieldHeader(fieldNumber20));
				continue;
			}
			// Field 21 fills constant with Quanonia.Constant entries.
			case 21:
			{
				if (instance == null)
				{
					Quanonia.All obj22 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj22, reader);
					instance = obj22;
				}
				List<Quanonia.Constant> constant = instance.constant;
				if (constant == null)
				{
					constant = new List<Quanonia.Constant>();
				}
				int fieldNumber21 = reader.FieldNumber;
				do
				{
					List<Quanonia.Constant> list21 = constant;
					ProtoBuf.SubItemToken token21 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Constant value21 = Read((Quanonia.Constant)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token21, reader);
					list21.Add(value21);
				}
				while (reader.TryReadFieldHeader(fieldNumber21));
				continue;
			}
			// Field 22 fills continuation_bonus with Quanonia.ContinuationBonus entries.
			case 22:
			{
				if (instance == null)
				{
					Quanonia.All obj23 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj23, reader);
					instance = obj23;
				}
				List<Quanonia.ContinuationBonus> continuation_bonus = instance.continuation_bonus;
				if (continuation_bonus == null)
				{
					continuation_bonus = new List<Quanonia.ContinuationBonus>();
				}
				int fieldNumber22 = reader.FieldNumber;
				do
				{
					List<Quanonia.ContinuationBonus> list22 = continuation_bonus;
					ProtoBuf.SubItemToken token22 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.ContinuationBonus value22 = Read((Quanonia.ContinuationBonus)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token22, reader);
					list22.Add(value22);
				}
				while (reader.TryReadFieldHeader(fieldNumber22));
				continue;
			}
			// Field 23 fills default_name with Quanonia.DefaultName entries.
			case 23:
			{
				if (instance == null)
				{
					Quanonia.All obj24 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj24, reader);
					instance = obj24;
				}
				List<Quanonia.DefaultName> default_name = instance.default_name;
				if (default_name == null)
				{
					default_name = new List<Quanonia.DefaultName>();
				}
				int fieldNumber23 = reader.FieldNumber;
				do
				{
					List<Quanonia.DefaultName> list23 = default_name;
					ProtoBuf.SubItemToken token23 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.DefaultName value23 = Read((Quanonia.DefaultName)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token23, reader);
					list23.Add(value23);
				}
				while (reader.TryReadFieldHeader(fieldNumber23));
				continue;
			}
			// Field 24 fills encore with Quanonia.Encore entries. Fields 25 and 26 are separate
			// lists of their own element types.
			case 24:
			{
				if (instance == null)
				{
					Quanonia.All obj25 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj25, reader);
					instance = obj25;
				}
				List<Quanonia.Encore> encore = instance.encore;
				if (encore == null)
				{
					encore = new List<Quanonia.Encore>();
				}
				int fieldNumber24 = reader.FieldNumber;
				do
				{
					List<Quanonia.Encore> list24 = encore;
					ProtoBuf.SubItemToken token24 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Encore value24 = Read((Quanonia.Encore)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token24, reader);
					list24.Add(value24);
				}
				while (reader.TryReadFieldHeader(fieldNumber24));
				continue;
			}
			// Field 25 fills encore_appear with Quanonia.EncoreAppear entries.
			case 25:
			{
				if (instance == null)
				{
					Quanonia.All obj26 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj26, reader);
					instance = obj26;
				}
				List<Quanonia.EncoreAppear> encore_appear = instance.encore_appear;
				if (encore_appear == null)
				{
					encore_appear = new List<Quanonia.EncoreAppear>();
				}
				int fieldNumber25 = reader.FieldNumber;
				do
				{
					List<Quanonia.EncoreAppear> list25 = encore_appear;
					ProtoBuf.SubItemToken token25 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.EncoreAppear value25 = Read((Quanonia.EncoreAppear)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token25, reader);
					list25.Add(value25);
				}
				while (reader.TryReadFieldHeader(fieldNumber25));
				continue;
			}
			// Field 26 fills encore_stage with Quanonia.EncoreStage entries.
			case 26:
			{
				if (instance == null)
				{
					Quanonia.All obj27 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj27, reader);
					instance = obj27;
				}
				List<Quanonia.EncoreStage> encore_stage = instance.encore_stage;
				if (encore_stage == null)
				{
					encore_stage = new List<Quanonia.EncoreStage>();
				}
				int fieldNumber26 = reader.FieldNumber;
				do
				{
					List<Quanonia.EncoreStage> list26 = encore_stage;
					ProtoBuf.SubItemToken token26 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.EncoreStage value26 = Read((Quanonia.EncoreStage)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token26, reader);
					list26.Add(value26);
				}
				while (reader.TryReadFieldHeader(fieldNumber26));
				continue;
			}
			// Field 27 fills feature with Quanonia.Feature entries. Fields 28 to 32 are separate
			// lists that share the feature prefix.
			case 27:
			{
				if (instance == null)
				{
					Quanonia.All obj28 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj28, reader);
					instance = obj28;
				}
				List<Quanonia.Feature> feature = instance.feature;
				if (feature == null)
				{
					feature = new List<Quanonia.Feature>();
				}
				int fieldNumber27 = reader.FieldNumber;
				do
				{
					List<Quanonia.Feature> list27 = feature;
					ProtoBuf.SubItemToken token27 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Feature value27 = Read((Quanonia.Feature)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token27, reader);
					list27.Add(value27);
				}
				while (reader.TryReadFieldHeader(fieldNumber27));
				continue;
			}
			// Field 28 fills feature_ep_reward with Quanonia.FeatureEpReward entries.
			case 28:
			{
				if (instance == null)
				{
					Quanonia.All obj29 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj29, reader);
					instance = obj29;
				}
				List<Quanonia.FeatureEpReward> feature_ep_reward = instance.feature_ep_reward;
				if (feature_ep_reward == null)
				{
					feature_ep_reward = new List<Quanonia.FeatureEpReward>();
				}
				int fieldNumber28 = reader.FieldNumber;
				do
				{
					List<Quanonia.FeatureEpReward> list28 = feature_ep_reward;
					ProtoBuf.SubItemToken token28 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.FeatureEpReward value28 = Read((Quanonia.FeatureEpReward)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token28, reader);
					list28.Add(value28);
				}
				while (reader.TryReadFieldHeader(fieldNumber28));
				continue;
			}
			// Field 29 fills feature_howto with Quanonia.FeatureHowto entries.
			case 29:
			{
				if (instance == null)
				{
					Quanonia.All obj30 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj30, reader);
					instance = obj30;
				}
				List<Quanonia.FeatureHowto> feature_howto = instance.feature_howto;
				if (feature_howto == null)
				{
					feature_howto = new List<Quanonia.FeatureHowto>();
				}
				int fieldNumber29 = reader.FieldNumber;
				do
				{
					List<Quanonia.FeatureHowto> list29 = feature_howto;
					ProtoBuf.SubItemToken token29 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.FeatureHowto value29 = Read((Quanonia.FeatureHowto)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token29, reader);
					list29.Add(value29);
				}
				while (reader.TryReadFieldHeader(fieldNumber29));
				continue;
			}
			// Field 30 fills feature_ranking_reward with Quanonia.FeatureRankingReward entries.
			case 30:
			{
				if (instance == null)
				{
					Quanonia.All obj31 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj31, reader);
					instance = obj31;
				}
				List<Quanonia.FeatureRankingReward> feature_ranking_reward = instance.feature_ranking_reward;
				if (feature_ranking_reward == null)
				{
					feature_ranking_reward = new List<Quanonia.FeatureRankingReward>();
				}
				int fieldNumber30 = reader.FieldNumber;
				do
				{
					List<Quanonia.FeatureRankingReward> list30 = feature_ranking_reward;
					ProtoBuf.SubItemToken token30 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.FeatureRankingReward value30 = Read((Quanonia.FeatureRankingReward)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token30, reader);
					list30.Add(value30);
				}
				while (reader.TryReadFieldHeader(fieldNumber30));
				continue;
			}
			// Field 31 fills feature_talk with Quanonia.FeatureTalk entries.
			case 31:
			{
				if (instance == null)
				{
					Quanonia.All obj32 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj32, reader);
					instance = obj32;
				}
				List<Quanonia.FeatureTalk> feature_talk = instance.feature_talk;
				if (feature_talk == null)
				{
					feature_talk = new List<Quanonia.FeatureTalk>();
				}
				int fieldNumber31 = reader.FieldNumber;
				do
				{
					List<Quanonia.FeatureTalk> list31 = feature_talk;
					ProtoBuf.SubItemToken token31 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.FeatureTalk value31 = Read((Quanonia.FeatureTalk)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token31, reader);
					list31.Add(value31);
				}
				while (reader.TryReadFieldHeader(fieldNumber31));
				continue;
			}
			// Field 32 fills feature_tutorial. This is distinct from field 34, func_tutorial, and
			// field 70, tutorial, which read other element types.
			case 32:
			{
				if (instance == null)
				{
					Quanonia.All obj33 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj33, reader);
					instance = obj33;
				}
				List<Quanonia.FeatureTutorial> feature_tutorial = instance.feature_tutorial;
				if (feature_tutorial == null)
				{
					feature_tutorial = new List<Quanonia.FeatureTutorial>();
				}
				int fieldNumber32 = reader.FieldNumber;
				do
				{
					List<Quanonia.FeatureTutorial> list32 = feature_tutorial;
					ProtoBuf.SubItemToken token32 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.FeatureTutorial value32 = Read((Quanonia.FeatureTutorial)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token32, reader);
					list32.Add(value32);
				}
				while (reader.TryReadFieldHeader(fieldNumber32));
				continue;
			}
			// Field 33 fills feed with Quanonia.Feed entries.
			case 33:
			{
				if (instance == null)
				{
					Quanonia.All obj34 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj34, reader);
					instance = obj34;
				}
				List<Quanonia.Feed> feed = instance.feed;
				if (feed == null)
				{
					feed = new List<Quanonia.Feed>();
				}
				int fieldNumber33 = reader.FieldNumber;
				do
				{
					List<Quanonia.Feed> list33 = feed;
					ProtoBuf.SubItemToken token33 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Feed value33 = Read((Quanonia.Feed)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token33, reader);
					list33.Add(value33);
				}
				while (reader.TryReadFieldHeader(fieldNumber33));
				continue;
			}
			// Field 34 fills func_tutorial with Quanonia.FuncTutorial entries.
			case 34:
			{
				if (instance == null)
				{
					Quanonia.All obj35 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj35, reader);
					instance = obj35;
				}
				List<Quanonia.FuncTutorial> func_tutorial = instance.func_tutorial;
				if (func_tutorial == null)
				{
					func_tutorial = new List<Quanonia.FuncTutorial>();
				}
				int fieldNumber34 = reader.FieldNumber;
				do
				{
					List<Quanonia.FuncTutorial> list34 = func_tutorial;
					ProtoBuf.SubItemToken token34 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.FuncTutorial value34 = Read((Quanonia.FuncTutorial)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token34, reader);
					list34.Add(value34);
				}
				while (reader.TryReadFieldHeader(fieldNumber34));
				continue;
			}
			// Field 35 fills gacha with Quanonia.Gacha entries. Fields 36 to 39 are separate lists
			// that share the gacha prefix.
			case 35:
			{
				if (instance == null)
				{
					Quanonia.All obj36 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj36, reader);
					instance = obj36;
				}
				List<Quanonia.Gacha> gacha = instance.gacha;
				if (gacha == null)
				{
					gacha = new List<Quanonia.Gacha>();
				}
				int fieldNumber35 = reader.FieldNumber;
				do
				{
					List<Quanonia.Gacha> list35 = gacha;
					ProtoBuf.SubItemToken token35 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Gacha value35 = Read((Quanonia.Gacha)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token35, reader);
					list35.Add(value35);
				}
				while (reader.TryReadFieldHeader(fieldNumber35));
				continue;
			}
			// Field 36 fills gacha_group_weight with Quanonia.GachaGroupWeight entries.
			case 36:
			{
				if (instance == null)
				{
					Quanonia.All obj37 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj37, reader);
					instance = obj37;
				}
				List<Quanonia.GachaGroupWeight> gacha_group_weight = instance.gacha_group_weight;
				if (gacha_group_weight == null)
				{
					gacha_group_weight = new List<Quanonia.GachaGroupWeight>();
				}
				int fieldNumber36 = reader.FieldNumber;
				do
				{
					List<Quanonia.GachaGroupWeight> list36 = gacha_group_weight;
					ProtoBuf.SubItemToken token36 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.GachaGroupWeight value36 = Read((Quanonia.GachaGroupWeight)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token36, reader);
					list36.Add(value36);
				}
				while (reader.TryReadFieldHeader(fieldNumber36));
				continue;
			}
			// Field 37 fills gacha_lineup with Quanonia.GachaLineup entries.
			case 37:
			{
				if (instance == null)
				{
					Quanonia.All obj38 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj38, reader);
					instance = obj38;
				}
				List<Quanonia.GachaLineup> gacha_lineup = instance.gacha_lineup;
				if (gacha_lineup == null)
				{
					gacha_lineup = new List<Quanonia.GachaLineup>();
				}
				int fieldNumber37 = reader.FieldNumber;
				do
				{
					List<Quanonia.GachaLineup> list37 = gacha_lineup;
					ProtoBuf.SubItemToken token37 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.GachaLineup value37 = Read((Quanonia.GachaLineup)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token37, reader);
					list37.Add(value37);
				}
				while (reader.TryReadFieldHeader(fieldNumber37));
				continue;
			}
			// Field 38 fills gacha_option with Quanonia.GachaOption entries.
			case 38:
			{
				if (instance == null)
				{
					Quanonia.All obj39 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj39, reader);
					instance = obj39;
				}
				List<Quanonia.GachaOption> gacha_option = instance.gacha_option;
				if (gacha_option == null)
				{
					gacha_option = new List<Quanonia.GachaOption>();
				}
				int fieldNumber38 = reader.FieldNumber;
				do
				{
					List<Quanonia.GachaOption> list38 = gacha_option;
					ProtoBuf.SubItemToken token38 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.GachaOption value38 = Read((Quanonia.GachaOption)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token38, reader);
					list38.Add(value38);
				}
				while (reader.TryReadFieldHeader(fieldNumber38));
				continue;
			}
			// Field 39 fills gacha_pickup with Quanonia.GachaPickup entries.
			case 39:
			{
				if (instance == null)
				{
					Quanonia.All obj40 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj40, reader);
					instance = obj40;
				}
				List<Quanonia.GachaPickup> gacha_pickup = instance.gacha_pickup;
				if (gacha_pickup == null)
				{
					gacha_pickup = new List<Quanonia.GachaPickup>();
				}
				int fieldNumber39 = reader.FieldNumber;
				do
				{
					List<Quanonia.GachaPickup> list39 = gacha_pickup;
					ProtoBuf.SubItemToken token39 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.GachaPickup value39 = Read((Quanonia.GachaPickup)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token39, reader);
					list39.Add(value39);
				}
				while (reader.TryReadFieldHeader(fieldNumber39));
				continue;
			}
			// Field 40 fills help with Quanonia.Help entries.
			case 40:
			{
				if (instance == null)
				{
					Quanonia.All obj41 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj41, reader);
					instance = obj41;
				}
				List<Quanonia.Help> help = instance.help;
				if (help == null)
				{
					help = new List<Quanonia.Help>();
				}
				int fieldNumber40 = reader.FieldNumber;
				do
				{
					List<Quanonia.Help> list40 = help;
					ProtoBuf.SubItemToken token40 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Help value40 = Read((Quanonia.Help)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token40, reader);
					list40.Add(value40);
				}
				while (reader.TryReadFieldHeader(fieldNumber40));
				continue;
			}
			// Field 41 fills home_background with Quanonia.HomeBackground entries.
			case 41:
			{
				if (instance == null)
				{
					Quanonia.All obj42 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj42, reader);
					instance = obj42;
				}
				List<Quanonia.HomeBackground> home_background = instance.home_background;
				if (home_background == null)
				{
					home_background = new List<Quanonia.HomeBackground>();
				}
				int fieldNumber41 = reader.FieldNumber;
				do
				{
					List<Quanonia.HomeBackground> list41 = home_background;
					ProtoBuf.SubItemToken token41 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.HomeBackground value41 = Read((Quanonia.HomeBackground)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token41, reader);
					list41.Add(value41);
				}
				while (reader.TryReadFieldHeader(fieldNumber41));
				continue;
			}
			// Field 42 fills home_member_picture with Quanonia.HomeMemberPicture entries.
			case 42:
			{
				if (instance == null)
				{
					Quanonia.All obj43 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj43, reader);
					instance = obj43;
				}
				List<Quanonia.HomeMemberPicture> home_member_picture = instance.home_member_picture;
				if (home_member_picture == null)
				{
					home_member_picture = new List<Quanonia.HomeMemberPicture>();
				}
				int fieldNumber42 = reader.FieldNumber;
				do
				{
					List<Quanonia.HomeMemberPicture> list42 = home_member_picture;
					ProtoBuf.SubItemToken token42 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.HomeMemberPicture value42 = Read((Quanonia.HomeMemberPicture)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token42, reader);
					list42.Add(value42);
				}
				while (reader.TryReadFieldHeader(fieldNumber42));
				continue;
			}
			// Field 43 fills home_message with Quanonia.HomeMessage entries.
			case 43:
			{
				if (instance == null)
				{
					Quanonia.All obj44 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj44, reader);
					instance = obj44;
				}
				List<Quanonia.HomeMessage> home_message = instance.home_message;
				if (home_message == null)
				{
					home_message = new List<Quanonia.HomeMessage>();
				}
				int fieldNumber43 = reader.FieldNumber;
				do
				{
					List<Quanonia.HomeMessage> list43 = home_message;
					ProtoBuf.SubItemToken token43 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.HomeMessage value43 = Read((Quanonia.HomeMessage)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token43, reader);
					list43.Add(value43);
				}
				while (reader.TryReadFieldHeader(fieldNumber43));
				continue;
			}
			// Field 44 fills item with Quanonia.Item entries. Field 45, item_vip, is a separate
			// list.
			case 44:
			{
				if (instance == null)
				{
					Quanonia.All obj45 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj45, reader);
					instance = obj45;
				}
				List<Quanonia.Item> item = instance.item;
				if (item == null)
				{
					item = new List<Quanonia.Item>();
				}
				int fieldNumber44 = reader.FieldNumber;
				do
				{
					List<Quanonia.Item> list44 = item;
					ProtoBuf.SubItemToken token44 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Item value44 = Read((Quanonia.Item)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token44, reader);
					list44.Add(value44);
				}
				while (reader.TryReadFieldHeader(fieldNumber44));
				continue;
			}
			// Field 45 fills item_vip with Quanonia.ItemVip entries.
			case 45:
			{
				if (instance == null)
				{
					Quanonia.All obj46 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj46, reader);
					instance = obj46;
				}
				List<Quanonia.ItemVip> item_vip = instance.item_vip;
				if (item_vip == null)
				{
					item_vip = new List<Quanonia.ItemVip>();
				}
				int fieldNumber45 = reader.FieldNumber;
				do
				{
					List<Quanonia.ItemVip> list45 = item_vip;
					ProtoBuf.SubItemToken token45 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.ItemVip value45 = Read((Quanonia.ItemVip)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token45, reader);
					list45.Add(value45);
				}
				while (reader.TryReadFieldHeader(fieldNumber45));
				continue;
			}
			// Field 46 fills level_growth with Quanonia.LevelGrowth entries.
			case 46:
			{
				if (instance == null)
				{
					Quanonia.All obj47 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj47, reader);
					instance = obj47;
				}
				List<Quanonia.LevelGrowth> level_growth = instance.level_growth;
				if (level_growth == null)
				{
					level_growth = new List<Quanonia.LevelGrowth>();
				}
				int fieldNumber46 = reader.FieldNumber;
				do
				{
					List<Quanonia.LevelGrowth> list46 = level_growth;
					ProtoBuf.SubItemToken token46 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.LevelGrowth value46 = Read((Quanonia.LevelGrowth)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token46, reader);
					list46.Add(value46);
				}
				while (reader.TryReadFieldHeader(fieldNumber46));
				continue;
			}
			// Field 47 fills login_bonus with Quanonia.LoginBonus entries.
			case 47:
			{
				if (instance == null)
				{
					Quanonia.All obj48 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj48, reader);
					instance = obj48;
				}
				List<Quanonia.LoginBonus> login_bonus = instance.login_bonus;
				if (login_bonus == null)
				{
					login_bonus = new List<Quanonia.LoginBonus>();
				}
				int fieldNumber47 = reader.FieldNumber;
				do
				{
					List<Quanonia.LoginBonus> list47 = login_bonus;
					ProtoBuf.SubItemToken token47 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.LoginBonus value47 = Read((Quanonia.LoginBonus)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token47, reader);
					list47.Add(value47);
				}
				while (reader.TryReadFieldHeader(fieldNumber47));
				continue;
			}
			// Field 48 fills login_bonus_seq with Quanonia.LoginBonusSeq entries.
			case 48:
			{
				if (instance == null)
				{
					Quanonia.All obj49 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj49, reader);
					instance = obj49;
				}
				List<Quanonia.LoginBonusSeq> login_bonus_seq = instance.login_bonus_seq;
				if (login_bonus_seq == null)
				{
					login_bonus_seq = new List<Quanonia.LoginBonusSeq>();
				}
				int fieldNumber48 = reader.FieldNumber;
				do
				{
					List<Quanonia.LoginBonusSeq> list48 = login_bonus_seq;
					ProtoBuf.SubItemToken token48 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.LoginBonusSeq value48 = Read((Quanonia.LoginBonusSeq)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token48, reader);
					list48.Add(value48);
				}
				while (reader.TryReadFieldHeader(fieldNumber48));
				continue;
			}
			// Field 49 fills member with Quanonia.Member entries.
			case 49:
			{
				if (instance == null)
				{
					Quanonia.All obj50 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj50, reader);
					instance = obj50;
				}
				List<Quanonia.Member> member = instance.member;
				if (member == null)
				{
					member = new List<Quanonia.Member>();
				}
				int fieldNumber49 = reader.FieldNumber;
				do
				{
					List<Quanonia.Member> list49 = member;
					ProtoBuf.SubItemToken token49 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Member value49 = Read((Quanonia.Member)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token49, reader);
					list49.Add(value49);
				}
				while (reader.TryReadFieldHeader(fieldNumber49));
				continue;
			}
			// Field 50 fills member_message with Quanonia.MemberMessage entries.
			case 50:
			{
				if (instance == null)
				{
					Quanonia.All obj51 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj51, reader);
					instance = obj51;
				}
				List<Quanonia.MemberMessage> member_message = instance.member_message;
				if (member_message == null)
				{
					member_message = new List<Quanonia.MemberMessage>();
				}
				int fieldNumber50 = reader.FieldNumber;
				do
				{
					List<Quanonia.MemberMessage> list50 = member_message;
					ProtoBuf.SubItemToken token50 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.MemberMessage value50 = Read((Quanonia.MemberMessage)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token50, reader);
					list50.Add(value50);
				}
				while (reader.TryReadFieldHeader(fieldNumber50));
				continue;
			}
			// Field 51 fills memorial_photo with Quanonia.MemorialPhoto entries.
			case 51:
			{
				if (instance == null)
				{
					Quanonia.All obj52 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj52, reader);
					instance = obj52;
				}
				List<Quanonia.MemorialPhoto> memorial_photo = instance.memorial_photo;
				if (memorial_photo == null)
				{
					memorial_photo = new List<Quanonia.MemorialPhoto>();
				}
				int fieldNumber51 = reader.FieldNumber;
				do
				{
					List<Quanonia.MemorialPhoto> list51 = memorial_photo;
					ProtoBuf.SubItemToken token51 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.MemorialPhoto value51 = Read((Quanonia.MemorialPhoto)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token51, reader);
					list51.Add(value51);
				}
				while (reader.TryReadFieldHeader(fieldNumber51));
				continue;
			}
			// Field 52 fills offer_wall with Quanonia.OfferWall entries.
			case 52:
			{
				if (instance == null)
				{
					Quanonia.All obj53 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj53, reader);
					instance = obj53;
				}
				List<Quanonia.OfferWall> offer_wall = instance.offer_wall;
				if (offer_wall == null)
				{
					offer_wall = new List<Quanonia.OfferWall>();
				}
				int fieldNumber52 = reader.FieldNumber;
				do
				{
					List<Quanonia.OfferWall> list52 = offer_wall;
					ProtoBuf.SubItemToken token52 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.OfferWall value52 = Read((Quanonia.OfferWall)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token52, reader);
					list52.Add(value52);
				}
				while (reader.TryReadFieldHeader(fieldNumber52));
				continue;
			}
			// Field 53 fills passive_skill. Its entries are Quanonia.PassiveSkill, while field 1
			// reads Quanonia.ActiveSkill.
			case 53:
			{
				if (instance == null)
				{
					Quanonia.All obj54 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj54, reader);
					instance = obj54;
				}
				List<Quanonia.PassiveSkill> passive_skill = instance.passive_skill;
				if (passive_skill == null)
				{
					passive_skill = new List<Quanonia.PassiveSkill>();
				}
				int fieldNumber53 = reader.FieldNumber;
				do
				{
					List<Quanonia.PassiveSkill> list53 = passive_skill;
					ProtoBuf.SubItemToken token53 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.PassiveSkill value53 = Read((Quanonia.PassiveSkill)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token53, reader);
					list53.Add(value53);
				}
				while (reader.TryReadFieldHeader(fieldNumber53));
				continue;
			}
			// Field 54 fills player with Quanonia.Player entries. Field 9, birth_player, uses a
			// different element type.
			case 54:
			{
				if (instance == null)
				{
					Quanonia.All obj55 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj55, reader);
					instance = obj55;
				}
				List<Quanonia.Player> player = instance.player;
				if (player == null)
				{
					player = new List<Quanonia.Player>();
				}
				int fieldNumber54 = reader.FieldNumber;
				do
				{
					List<Quanonia.Player> list54 = player;
					ProtoBuf.SubItemToken token54 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Player value54 = Read((Quanonia.Player)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token54, reader);
					list54.Add(value54);
				}
				while (reader.TryReadFieldHeader(fieldNumber54));
				continue;
			}
			// Field 55 fills pop_ratio with Quanonia.PopRatio entries.
			case 55:
			{
				if (instance == null)
				{
					Quanonia.All obj56 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj56, reader);
					instance = obj56;
				}
				List<Quanonia.PopRatio> pop_ratio = instance.pop_ratio;
				if (pop_ratio == null)
				{
					pop_ratio = new List<Quanonia.PopRatio>();
				}
				int fieldNumber55 = reader.FieldNumber;
				do
				{
					List<Quanonia.PopRatio> list55 = pop_ratio;
					ProtoBuf.SubItemToken token55 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.PopRatio value55 = Read((Quanonia.PopRatio)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token55, reader);
					list55.Add(value55);
				}
				while (reader.TryReadFieldHeader(fieldNumber55));
				continue;
			}
			// Field 56 fills promotion with Quanonia.Promotion entries.
			case 56:
			{
				if (instance == null)
				{
					Quanonia.All obj57 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj57, reader);
					instance = obj57;
				}
				List<Quanonia.Promotion> promotion = instance.promotion;
				if (promotion == null)
				{
					promotion = new List<Quanonia.Promotion>();
				}
				int fieldNumber56 = reader.FieldNumber;
				do
				{
					List<Quanonia.Promotion> list56 = promotion;
					ProtoBuf.SubItemToken token56 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Promotion value56 = Read((Quanonia.Promotion)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token56, reader);
					list56.Add(value56);
				}
				while (reader.TryReadFieldHeader(fieldNumber56));
				continue;
			}
			// Field 57 fills puzzle with Quanonia.Puzzle entries.
			case 57:
			{
				if (instance == null)
				{
					Quanonia.All obj58 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj58, reader);
					instance = obj58;
				}
				List<Quanonia.Puzzle> puzzle = instance.puzzle;
				if (puzzle == null)
				{
					puzzle = new List<Quanonia.Puzzle>();
				}
				int fieldNumber57 = reader.FieldNumber;
				do
				{
					List<Quanonia.Puzzle> list57 = puzzle;
					ProtoBuf.SubItemToken token57 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Puzzle value57 = Read((Quanonia.Puzzle)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token57, reader);
					list57.Add(value57);
				}
				while (reader.TryReadFieldHeader(fieldNumber57));
				continue;
			}
			// Field 58 fills quest with Quanonia.Quest entries.
			case 58:
			{
				if (instance == null)
				{
					Quanonia.All obj59 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj59, reader);
					instance = obj59;
				}
				List<Quanonia.Quest> quest = instance.quest;
				if (quest == null)
				{
					quest = new List<Quanonia.Quest>();
				}
				int fieldNumber58 = reader.FieldNumber;
				do
				{
					List<Quanonia.Quest> list58 = quest;
					ProtoBuf.SubItemToken token58 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Quest value58 = Read((Quanonia.Quest)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token58, reader);
					list58.Add(value58);
				}
				while (reader.TryReadFieldHeader(fieldNumber58));
				continue;
			}
			// Field 59 fills resource_initial with Quanonia.ResourceInitial entries.
			case 59:
			{
				if (instance == null)
				{
					Quanonia.All obj60 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj60, reader);
					instance = obj60;
				}
				List<Quanonia.ResourceInitial> resource_initial = instance.resource_initial;
				if (resource_initial == null)
				{
					resource_initial = new List<Quanonia.ResourceInitial>();
				}
				int fieldNumber59 = reader.FieldNumber;
				do
				{
					List<Quanonia.ResourceInitial> list59 = resource_initial;
					ProtoBuf.SubItemToken token59 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.ResourceInitial value59 = Read((Quanonia.ResourceInitial)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token59, reader);
					list59.Add(value59);
				}
				while (reader.TryReadFieldHeader(fieldNumber59));
				continue;
			}
			// Field 60 fills reward. Its entries are Quanonia.Reward, separate from the campaign,
			// feature and ranking reward lists in fields 13, 28 and 30.
			case 60:
			{
				if (instance == null)
				{
					Quanonia.All obj61 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj61, reader);
					instance = obj61;
				}
				List<Quanonia.Reward> reward = instance.reward;
				if (reward == null)
				{
					reward = new List<Quanonia.Reward>();
				}
				int fieldNumber60 = reader.FieldNumber;
				do
				{
					List<Quanonia.Reward> list60 = reward;
					ProtoBuf.SubItemToken token60 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Reward value60 = Read((Quanonia.Reward)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token60, reader);
					list60.Add(value60);
				}
				while (reader.TryReadFieldHeader(fieldNumber60));
				continue;
			}
			// Field 61 fills round with Quanonia.Round entries.
			case 61:
			{
				if (instance == null)
				{
					Quanonia.All obj62 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj62, reader);
					instance = obj62;
				}
				List<Quanonia.Round> round = instance.round;
				if (round == null)
				{
					round = new List<Quanonia.Round>();
				}
				int fieldNumber61 = reader.FieldNumber;
				do
				{
					List<Quanonia.Round> list61 = round;
					ProtoBuf.SubItemToken token61 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Round value61 = Read((Quanonia.Round)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token61, reader);
					list61.Add(value61);
				}
				while (reader.TryReadFieldHeader(fieldNumber61));
				continue;
			}
			// Field 62 fills scenario_choices with Quanonia.ScenarioChoices entries.
			case 62:
			{
				if (instance == null)
				{
					Quanonia.All obj63 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj63, reader);
					instance = obj63;
				}
				List<Quanonia.ScenarioChoices> scenario_choices = instance.scenario_choices;
				if (scenario_choices == null)
				{
					scenario_choices = new List<Quanonia.ScenarioChoices>();
				}
				int fieldNumber62 = reader.FieldNumber;
				do
				{
					List<Quanonia.ScenarioChoices> list62 = scenario_choices;
					ProtoBuf.SubItemToken token62 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.ScenarioChoices value62 = Read((Quanonia.ScenarioChoices)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token62, reader);
					list62.Add(value62);
				}
				while (reader.TryReadFieldHeader(fieldNumber62));
				continue;
			}
			// Field 63 fills season with Quanonia.Season entries.
			case 63:
			{
				if (instance == null)
				{
					Quanonia.All obj64 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj64, reader);
					instance = obj64;
				}
				List<Quanonia.Season> season = instance.season;
				if (season == null)
				{
					season = new List<Quanonia.Season>();
				}
				int fieldNumber63 = reader.FieldNumber;
				do
				{
					List<Quanonia.Season> list63 = season;
					ProtoBuf.SubItemToken token63 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Season value63 = Read((Quanonia.Season)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token63, reader);
					list63.Add(value63);
				}
				while (reader.TryReadFieldHeader(fieldNumber63));
				continue;
			}
			// Field 64 fills shop with Quanonia.Shop entries. Field 65 is a separate list.
			case 64:
			{
				if (instance == null)
				{
					Quanonia.All obj65 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj65, reader);
					instance = obj65;
				}
				List<Quanonia.Shop> shop = instance.shop;
				if (shop == null)
				{
					shop = new List<Quanonia.Shop>();
				}
				int fieldNumber64 = reader.FieldNumber;
				do
				{
					List<Quanonia.Shop> list64 = shop;
					ProtoBuf.SubItemToken token64 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Shop value64 = Read((Quanonia.Shop)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token64, reader);
					list64.Add(value64);
				}
				while (reader.TryReadFieldHeader(fieldNumber64));
				continue;
			}
			// Field 65 fills shop_fragment_group with Quanonia.ShopFragmentGroup entries.
			case 65:
			{
				if (instance == null)
				{
					Quanonia.All obj66 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj66, reader);
					instance = obj66;
				}
				List<Quanonia.ShopFragmentGroup> shop_fragment_group = instance.shop_fragment_group;
				if (shop_fragment_group == null)
				{
					shop_fragment_group = new List<Quanonia.ShopFragmentGroup>();
				}
				int fieldNumber65 = reader.FieldNumber;
				do
				{
					List<Quanonia.ShopFragmentGroup> list65 = shop_fragment_group;
					ProtoBuf.SubItemToken token65 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.ShopFragmentGroup value65 = Read((Quanonia.ShopFragmentGroup)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token65, reader);
					list65.Add(value65);
				}
				while (reader.TryReadFieldHeader(fieldNumber65));
				continue;
			}
			// Field 66 fills stage. Field 26, encore_stage, reads a different element type.
			case 66:
			{
				if (instance == null)
				{
					Quanonia.All obj67 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj67, reader);
					instance = obj67;
				}
				List<Quanonia.Stage> stage = instance.stage;
				if (stage == null)
				{
					stage = new List<Quanonia.Stage>();
				}
				int fieldNumber66 = reader.FieldNumber;
				do
				{
					List<Quanonia.Stage> list66 = stage;
					ProtoBuf.SubItemToken token66 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Stage value66 = Read((Quanonia.Stage)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token66, reader);
					list66.Add(value66);
				}
				while (reader.TryReadFieldHeader(fieldNumber66));
				continue;
			}
			// Field 67 fills story with Quanonia.Story entries. Field 68 groups are read into
			// their own list.
			case 67:
			{
				if (instance == null)
				{
					Quanonia.All obj68 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj68, reader);
					instance = obj68;
				}
				List<Quanonia.Story> story = instance.story;
				if (story == null)
				{
					story = new List<Quanonia.Story>();
				}
				int fieldNumber67 = reader.FieldNumber;
				do
				{
					List<Quanonia.Story> list67 = story;
					ProtoBuf.SubItemToken token67 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Story value67 = Read((Quanonia.Story)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token67, reader);
					list67.Add(value67);
				}
				while (reader.TryReadFieldHeader(fieldNumber67));
				continue;
			}
			// Field 68 fills story_group with Quanonia.StoryGroup entries.
			case 68:
			{
				if (instance == null)
				{
					Quanonia.All obj69 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj69, reader);
					instance = obj69;
				}
				List<Quanonia.StoryGroup> story_group = instance.story_group;
				if (story_group == null)
				{
					story_group = new List<Quanonia.StoryGroup>();
				}
				int fieldNumber68 = reader.FieldNumber;
				do
				{
					List<Quanonia.StoryGroup> list68 = story_group;
					ProtoBuf.SubItemToken token68 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.StoryGroup value68 = Read((Quanonia.StoryGroup)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token68, reader);
					list68.Add(value68);
				}
				while (reader.TryReadFieldHeader(fieldNumber68));
				continue;
			}
			// Field 69 fills tips with Quanonia.Tips entries.
			case 69:
			{
				if (instance == null)
				{
					Quanonia.All obj70 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj70, reader);
					instance = obj70;
				}
				List<Quanonia.Tips> tips = instance.tips;
				if (tips == null)
				{
					tips = new List<Quanonia.Tips>();
				}
				int fieldNumber69 = reader.FieldNumber;
				do
				{
					List<Quanonia.Tips> list69 = tips;
					ProtoBuf.SubItemToken token69 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Tips value69 = Read((Quanonia.Tips)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token69, reader);
					list69.Add(value69);
				}
				while (reader.TryReadFieldHeader(fieldNumber69));
				continue;
			}
			// Field 70 fills tutorial with Quanonia.Tutorial entries.
			case 70:
			{
				if (instance == null)
				{
					Quanonia.All obj71 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj71, reader);
					instance = obj71;
				}
				List<Quanonia.Tutorial> tutorial = instance.tutorial;
				if (tutorial == null)
				{
					tutorial = new List<Quanonia.Tutorial>();
				}
				int fieldNumber70 = reader.FieldNumber;
				do
				{
					List<Quanonia.Tutorial> list70 = tutorial;
					ProtoBuf.SubItemToken token70 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.Tutorial value70 = Read((Quanonia.Tutorial)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token70, reader);
					list70.Add(value70);
				}
				while (reader.TryReadFieldHeader(fieldNumber70));
				continue;
			}
			// Field 71 fills unit_group with Quanonia.UnitGroup entries.
			case 71:
			{
				if (instance == null)
				{
					Quanonia.All obj72 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj72, reader);
					instance = obj72;
				}
				List<Quanonia.UnitGroup> unit_group = instance.unit_group;
				if (unit_group == null)
				{
					unit_group = new List<Quanonia.UnitGroup>();
				}
				int fieldNumber71 = reader.FieldNumber;
				do
				{
					List<Quanonia.UnitGroup> list71 = unit_group;
					ProtoBuf.SubItemToken token71 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.UnitGroup value71 = Read((Quanonia.UnitGroup)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token71, reader);
					list71.Add(value71);
				}
				while (reader.TryReadFieldHeader(fieldNumber71));
				continue;
			}
			// Field 72 fills unit_group_member with Quanonia.UnitGroupMember entries.
			case 72:
			{
				if (instance == null)
				{
					Quanonia.All obj73 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj73, reader);
					instance = obj73;
				}
				List<Quanonia.UnitGroupMember> unit_group_member = instance.unit_group_member;
				if (unit_group_member == null)
				{
					unit_group_member = new List<Quanonia.UnitGroupMember>();
				}
				int fieldNumber72 = reader.FieldNumber;
				do
				{
					List<Quanonia.UnitGroupMember> list72 = unit_group_member;
					ProtoBuf.SubItemToken token72 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.UnitGroupMember value72 = Read((Quanonia.UnitGroupMember)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token72, reader);
					list72.Add(value72);
				}
				while (reader.TryReadFieldHeader(fieldNumber72));
				continue;
			}
			// Field 73 fills version. Its element type is spelled Quanonia.Version, so
			// System.Version, which is also in scope through the using at the top, is not picked
			// up.
			case 73:
			{
				if (instance == null)
				{
					Quanonia.All obj74 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj74, reader);
					instance = obj74;
				}
				List<Quanonia.Version> version = instance.version;
				if (version == null)
				{
					version = new List<Quanonia.Version>();
				}
				int fieldNumber73 = reader.FieldNumber;
				do
				{
					List<Quanonia.Version> list73 = version;
					ProtoBuf.SubItemToken token73 = ProtoBuf.ProtoReader.StartSubItem(reader);
					// The Quanonia qualification on the cast likewise selects the Read overload
					// for Quanonia.Version and not one for System.Version.
					Quanonia.Version value73 = Read((Quanonia.Version)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token73, reader);
					list73.Add(value73);
				}
				while (reader.TryReadFieldHeader(fieldNumber73));
				continue;
			}
			// Field 74, virtual_user, is the highest numbered case. Any header above 74 goes to
			// default and becomes extension data.
			case 74:
			{
				if (instance == null)
				{
					Quanonia.All obj75 = new Quanonia.All();
					ProtoBuf.ProtoReader.NoteObject(obj75, reader);
					instance = obj75;
				}
				List<Quanonia.VirtualUser> virtual_user = instance.virtual_user;
				if (virtual_user == null)
				{
					virtual_user = new List<Quanonia.VirtualUser>();
				}
				int fieldNumber74 = reader.FieldNumber;
				do
				{
					List<Quanonia.VirtualUser> list74 = virtual_user;
					ProtoBuf.SubItemToken token74 = ProtoBuf.ProtoReader.StartSubItem(reader);
					Quanonia.VirtualUser value74 = Read((Quanonia.VirtualUser)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token74, reader);
					list74.Add(value74);
				}
				while (reader.TryReadFieldHeader(fieldNumber74));
				continue;
			}
			}
		}
		// An instance is still null here only when the caller passed null and the message had no
		// fields. A zero-length message thus yields an empty All rather than null.
		if (instance == null)
		{
			Quanonia.All obj76 = new Quanonia.All();
			// The object is noted on the reader in the same order as inside the loop: noted first,
			// then assigned.
			ProtoBuf.ProtoReader.NoteObject(obj76, reader);
			instance = obj76;
		}
		// Returns the caller's object when one was passed in, otherwise the one created during
		// reading.
		return instance;
	}
}
