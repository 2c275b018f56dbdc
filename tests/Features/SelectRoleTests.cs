using System.Collections.Generic;
using entity;
using UnityEngine;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // The role select panel (selectrolepanel2.json) of an account with several roles, as the select scene shows it.
    [Collection("UnityPlayerLoop")]
    public class SelectRoleTests
    {
        // The scene's current role (the last logged-in one, set as the scene enters) stays current and selected when
        // the panel lists the roles: the list's first role does not take its place.
        [Fact]
        public void SelectPanelKeepsTheLastLoggedInRole()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.select_role.model;
            var saved_list = model.role_list;
            var cur = typeof(SelectRoleControl).GetField("_cur_cb", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var saved_cur = cur.GetValue(PluginMM.select_role);
            var roles = new List<CharacterListBase>();
            foreach (string nick in new[] { "Alice", "Bob", "Cara" })
                roles.Add(new CharacterListBase { gcid = 10001 + roles.Count, nick = nick, prof = 1, level = 1 });
            model.role_list = roles;
            cur.SetValue(PluginMM.select_role, roles[2]);
            GameObject go = null;
            try
            {
                go = PanelView.Show("selectrolepanel2.json", new SelectRolePanel2());
                Assert.Same(roles[2], PluginMM.select_role.GetCurrentRole());
                Assert.True(PanelView.Find(go, "role_item 2").GetComponent<UnityEngine.UI.Toggle>().isOn);
            }
            finally
            {
                PanelView.Hide(go);
                model.role_list = saved_list;
                cur.SetValue(PluginMM.select_role, saved_cur);
            }
        }
    }
}
