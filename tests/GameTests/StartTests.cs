/*
 * Checks that start-up alone loads every database list and reaches the title scene.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace GameTests
{
    public class StartTests
    {
        [Fact]
        public void LogoLoadsTheDatabaseAndMovesOnToTheTitle()
        {
            using (Play play = new Play())
            {
                DbData db = SingletonMonoBehaviour<DbData>.Instance;
                // Every list but the member skills, which are read on demand.
                foreach (FieldInfo list in typeof(DbData).GetFields().Where(f => typeof(IList).IsAssignableFrom(f.FieldType) && !f.Name.StartsWith("MemberSkill")))
                {
                    Assert.True(list.GetValue(db) != null, list.Name + " is null");
                    Assert.True(list.Name == "MyTeamList" || ((IList)list.GetValue(db)).Count > 0, list.Name + " is empty");
                }
                // Output holds everything printed since Play started, so the move to the title is
                // seen without a Run call.
                Assert.Contains("[scene] S1_Title", play.Output);
                Assert.Empty(Player.Exceptions);
            }
        }
    }
}
