/*
 * Fills the login data with fixed union, help, friend-army, attack, defence and army records. All
 * of this sits behind the local flag ft, which is set to false.
 */
using data;
using UnityEngine;

class FillNullLoginInfoManager
{
    public FillNullLoginInfoManager()
    {
        bool ft = false;
        data.CmdRspLogin loginInfo = LoginService.Instance.loginInfo;
        // With ft false, the constructor returns here and nothing below runs.
        if (!ft)
        {
            return;
        }
        loginInfo.union_data = new DBUnionData();
        // Ids 1 to 23 go into both the invite and join lists.
        for (int i = 1; i <= 23; i++)
        {
            loginInfo.union_data.invite_id_list.Add(i);
            loginInfo.union_data.join_id_list.Add(i);
        }
        loginInfo.home_user_data.union_user_info = new DBUnionUserData();
        for (int i = 1; i <= 23; i++)
        {
            loginInfo.home_user_data.union_user_info.join_union.Add(i);
        }
        // The player's union invitations get ids 10, 11 and 12.
        for (int i = 10; i <= 12; i++)
        {
            loginInfo.home_user_data.union_user_info.invite_union.Add(i);
        }
        // Adds 49 members with ids 1-49. user_level is id mod 5, so member 7 gets level 2.
        for (int i = 1; i < 50; i++)
        {
            DBUnionUser u = new DBUnionUser();
            u.kill_num = 10;
            u.score = 100;
            u.used_union_score = 20;
            u.user_id = i;
            u.user_level = (ushort)(i % 5);
            u.got_union_score = 250;
            loginInfo.union_data.user_list.Add(u);
        }

        for (int i = 1; i < 8; i++)
        {
            UnionHelpInfo info = new UnionHelpInfo();
            info.id = i;
            info.inst = i;
            info.max_num = 20;
            info.uin = i;
            // Integer arguments select Random.Range's int overload, which excludes its maximum, so
            // it returns 0 and every entry gets type 1.
            info.type = UnityEngine.Random.Range(0, 1) < 0.5f ? 1 : 2;
            // Goes through LoginService.Instance.loginInfo, the same object held in loginInfo.
            LoginService.Instance.loginInfo.union_data.help_list.Add(info);
        }
        for (int i = 1; i < 8; i++)
        {
            loginInfo.union_data.refuse_member.Add(i);
            loginInfo.union_data.refuse_union.Add(i);
        }


        //初始化盟友军队
        loginInfo.home_user_data.friend_army = new DBFriendArmy();
        // Seven friend armies, each with ten soldiers of each of types 1, 2 and 3.
        for (int i = 1; i < 8; i++)
        {
            DBFriendArmyInfo dbffo = new DBFriendArmyInfo();
            dbffo.uin = i;
            for (int j = 0; j < 3; j++)
            {
                ArmyDesc desc = new ArmyDesc();
                desc.soldier_num = 10;
                desc.soldier_type = j + 1;
                dbffo.army_list.Add(desc);
            }
            loginInfo.home_user_data.friend_army.friend_army.Add(dbffo);
        }

        //初始化进攻情况
        for (int i = 1; i < 8; i++)
        {
            UnionAttack attack = new UnionAttack();
            attack.attack_pos = new Position();
            attack.attack_pos.k = 5;
            attack.attack_pos.x = 45;
            attack.attack_pos.y = 337;
            attack.attack_user = 11;
            attack.move_pos = new Position();
            attack.move_pos.k = 5;
            attack.move_pos.x = 45;
            attack.move_pos.y = 337;
            attack.create_user = LoginService.Instance.userID;
            attack.main_army = new UnionArmy();
            attack.main_army.army_inst_id = 1;
            attack.main_army.uin = LoginService.Instance.userID;
            attack.max_user = 3;
            attack.max_army = 10000;
            // Each of the seven identical attacks starts 500 before server time and lasts 1000, so
            // it is halfway through its span.
            attack.start_time = (uint)(LoginService.Instance.serverTime - 500);
            attack.duration = 1000;
            attack.add_army.Add(new UnionArmy());
            attack.add_army[0].army_inst_id = 2;
            attack.add_army[0].uin = 10;
            attack.add_army[0].army_list.Add(new ArmyDesc());
            attack.add_army[0].army_list[0].soldier_num = 100;
            attack.add_army[0].army_list[0].soldier_type = 1;
            loginInfo.union_data.union_attack_list.Add(attack);
        }

        // i takes only the values 1 and 2, so two defence entries are added.
        for (int i = 1; i < 3; i++)
        {
            UnionAttack defend = new UnionAttack();
            defend.attack_pos = new Position();
            defend.attack_pos.k = 1;
            defend.attack_pos.x = 2;
            defend.attack_pos.y = 3;
            defend.move_pos = new Position();
            defend.move_pos.k = 1;
            defend.move_pos.x = 2;
            defend.move_pos.y = 3;
            defend.attack_user = 11;
            defend.create_user = LoginService.Instance.userID;
            defend.main_army = new UnionArmy();
            defend.main_army.army_inst_id = 1;
            defend.main_army.uin = LoginService.Instance.userID;
            defend.max_user = 3;
            defend.max_army = 10000;
            defend.start_time = (uint)(LoginService.Instance.serverTime - 500);
            defend.duration = 1000;
            defend.add_army.Add(new UnionArmy());
            defend.add_army[0].army_inst_id = 2;
            defend.add_army[0].uin = 10;
            defend.add_army[0].army_list.Add(new ArmyDesc());
            defend.add_army[0].army_list[0].soldier_num = 100;
            defend.add_army[0].army_list[0].soldier_type = 1;
            loginInfo.union_data.union_defence_list.Add(defend);
        }

        OutArmySourceInfo ol = new OutArmySourceInfo();
        ol.army_info = new ArmyInfo();
        ol.army_info.show_info = new ArmyShowInfo();
        ol.army_info.army_desc.Add(new ArmyDesc());
        ol.army_info.army_desc[0].soldier_num = 100;
        ol.army_info.army_desc[0].soldier_type = 1;
        loginInfo.home_user_data.army_info.source_army.Add(ol);
        // Replaces the show_info assigned earlier with one of type 4 and a new target position.
        ol.army_info.show_info = new ArmyShowInfo();
        ol.army_info.show_info.type = 4;
        ol.army_info.show_info.target = new Position();
    }
}
