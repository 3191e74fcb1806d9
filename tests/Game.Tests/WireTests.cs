/*
 * Round-trips beans through a MemoryStream with protobuf-net. The checks cover nested messages,
 * repeated lists, unset fields and 64-bit unsigned values, and confirm they come back intact.
 */
using System.IO;
using ProtoBuf;
using VALRARIX;
using Xunit;

public class WireTests
{
	static T RoundTrip<T>(T bean)
	{
		var stream = new MemoryStream();
		Serializer.Serialize(stream, bean);
		// Rewinds the stream. Without this, Deserialize would start at the end and read nothing.
		stream.Position = 0;
		return Serializer.Deserialize<T>(stream);
	}

	[Fact]
	public void CurrentUserWithMonstersEnergyAndMailRoundTrips()
	{
		var response = new ResponseGetCurrentUser { user = new BeanUser { uid = "u1", playerName = "p", level = 7, tutorialStep = 6 } };
		var monster = new VALRARIX.BeanMonster { id = 11, typeId = 3030, level = 30, star = 3, xp = 500 };
		monster.monsterSkills.Add(new BeanMonsterSkill { id = 4001, level = 2 });
		monster.monsterSlots.Add(new BeanMonsterSlot { index = 5, jewelId = 9 });
		response.user.monsters.Add(monster);
		// This timestamp is larger than 32 bits, so the check below shows the full ulong survives
		// the round trip.
		response.user.energy.Add(new BeanEnergy { id = 1, count = 50, lastUpdateTime = 1234567890123UL });
		// This entry leaves lastUpdateTime unset, and only the list order is checked for it.
		response.user.energy.Add(new BeanEnergy { id = 6, count = 4 });
		response.user.mailBox = new BeanMailBox();
		var mail = new BeanMail { id = 3, typeId = 3, sentTime = 99UL, item = new BeanItem { id = (int)BeanItem.Id.GEMS, number = 200 } };
		// userAvatar is left null. Since protobuf writes no field for it, it is still null after
		// the trip.
		mail.senderSnapshot = new BeanFriendSnapshot { userName = "John", userAvatar = null };
		response.user.mailBox.mails.Add(mail);
		response.user.social = new BeanSocial();
		response.user.social.inGameFriendIds.Add("user_2");

		var back = RoundTrip(response).user;

		Assert.Equal("u1", back.uid);
		Assert.Equal(7, back.level);
		var m = Assert.Single(back.monsters);
		Assert.Equal(3030, m.typeId);
		Assert.Equal(2, Assert.Single(m.monsterSkills).level);
		Assert.Equal(9, Assert.Single(m.monsterSlots).jewelId);
		Assert.Equal(new[] { 1, 6 }, back.energy.ConvertAll(e => e.id).ToArray());
		Assert.Equal(1234567890123UL, back.energy[0].lastUpdateTime);
		var backMail = Assert.Single(back.mailBox.mails);
		// The id was set from BeanItem.Id.GEMS, and the assertion checks it against the number 19.
		Assert.Equal(19, backMail.item.id);
		Assert.Equal(200, backMail.item.number);
		Assert.Equal("John", backMail.senderSnapshot.userName);
		Assert.Null(backMail.senderSnapshot.userAvatar);
		Assert.Equal("user_2", Assert.Single(back.social.inGameFriendIds));
	}

	[Fact]
	public void RequestMessageWithNestedListRoundTrips()
	{
		var message = new MessageEndDungeonBattle { id = 106, level = 2, win = true, reviveTimes = 1 };
		// Two entries check that a repeated nested message keeps its order and each entry's own
		// fields.
		message.deadEnemy.Add(new BeanDeadEnemy { id = 3321, level = 5, count = 2 });
		message.deadEnemy.Add(new BeanDeadEnemy { id = 3322, level = 6, count = 1 });

		var back = RoundTrip(message);

		Assert.True(back.win);
		Assert.Equal(106, back.id);
		Assert.Equal(new[] { 3321, 3322 }, back.deadEnemy.ConvertAll(e => e.id).ToArray());
		Assert.Equal(2, back.deadEnemy[0].count);
	}
}
