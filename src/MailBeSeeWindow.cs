/*
 * Shows the detail page for mails about being scouted. ReFreshView picks the title, result text
 * and description key from the mail content type: 301, 302 or 304. It then loads a pooled
 * MailDisplayLord, attaches it under the content node and draws the other player's icon, name and
 * a red description. Any other type only gets the base refresh and a re-layout. On close, the
 * attached display objects are released before PreClose is broadcast.
 */
using UnityEngine;
using Table = SoltaTo.PB.Table;

 
    public class MailBeSeeWindow : MailSecondaryWindowBase, IPoolRelease
    {
        public const string resultLabel = "tiao/resultLabel"; 
        public MailBeSeeWindow()
        { 
        }

        protected override void OnInit()
        {
            // Registers resultLabel with Trans before the base initialisation runs.
            Trans.Init(resultLabel);
            base.OnInit();
        }

        void Start()
        {

        } 

        public override void OnPreClose()
        {
            // Releases the objects ReFreshView attached under content before closing.
            ReleaseToPool();

            Broadcast(PreClose);  
        }

        public void ReleaseToPool()
        {
            UIUtil.ReleaseUIObj(Trans[content].transform, true);
        }

        public override void ReFreshView(MailBase vo)
        {
            base.ReFreshView(vo);

            // Each refresh attaches one more MailDisplayLord under content; only ReleaseToPool,
            // called from OnPreClose, removes them.
            var type = vo.mail.content.type; 
            switch (type)
            {
                case 301://被侦查的
                    Trans[resultLabel].text = UIUtil.XLAT("Mail_beizhencha");
                    SetTitleName(titleLabel,"Mail_beizhencha");
                    var data1 = vo.mail.content.be_spy_report;
                    if (data1 != null)
                    {
                        // The lord prefab comes from the UI pool through ResourceMgr, which is why
                        // ReleaseToPool hands it back instead of destroying it.
                        var obj1 = Singleton<ResourceMgr>.Instance.LoadObject(MailDisplayLord.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources);
                        var script1 = obj1.GetComponent<MailDisplayLord>();
                        ComUtil.AttachIdentity(Trans[content].transform, script1.transform);
                        string name =GetName(data1);
                        var icon = MailMgr.GetHeroIcon(data1.icon_url);
                        // The position argument is null, so MailDisplayLord.Draw hides its
                        // position label for these mails.
                        script1.Draw(icon, name,null);
                        string des = UIUtil.XLAT("Mail_beizhenchatxt1");
                        // The other player's name is substituted only when the translated text
                        // contains a {0} placeholder; otherwise the text is shown unchanged.
                        if (des.Contains("{0}"))
                        {
                            des = string.Format(des, data1.name);
                        }
                        // The description is wrapped in a red colour BBCode before it is passed to
                        // the lord display, which shows the extra label only for non-empty text.
                        script1.DrawAnotherLabel(UIUtil.GetColorBBCodeString(des,"[d25555FF]"));
                    }
                    break;
                case 302://被反侦查的
                    // Uses the same title and result key as 301 but a different description key,
                    // Mail_beizhenchatxt2.
                    Trans[resultLabel].text = UIUtil.XLAT("Mail_beizhencha");//前端统一用这个字段显示 
                    SetTitleName(titleLabel, "Mail_beizhencha");//前端统一用这个字段显示 
                    var data2 = vo.mail.content.be_spy_report;
                    if (data2 != null)
                    {
                        var obj2 = Singleton<ResourceMgr>.Instance.LoadObject(MailDisplayLord.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources);
                        var script2 = obj2.GetComponent<MailDisplayLord>();
                        ComUtil.AttachIdentity(Trans[content].transform, script2.transform);

                        string name = GetName(data2);
                        var icon = MailMgr.GetHeroIcon(data2.icon_url); 
                        script2.Draw(icon, name,null);
                        string des = UIUtil.XLAT("Mail_beizhenchatxt2");
                        if (des.Contains("{0}"))
                        {
                            des = string.Format(des, data2.name);
                        }
                        script2.DrawAnotherLabel(UIUtil.GetColorBBCodeString(des, "[d25555FF]")); 
                    }
                    break; 
                // The result and title use a different key, and the description uses
                // Mail_zhencha2, but the drawing steps match the other two cases.
                case 304://对反侦查玩家战斗失败
                    Trans[resultLabel].text = UIUtil.XLAT("Mail_zhenchashibai");
                    SetTitleName(titleLabel, "Mail_zhenchashibai");
                    var data4 = vo.mail.content.be_spy_report;
                    if (data4 != null)
                    {
                        var obj4 = Singleton<ResourceMgr>.Instance.LoadObject(MailDisplayLord.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources);
                        var script4 = obj4.GetComponent<MailDisplayLord>();
                        ComUtil.AttachIdentity(Trans[content].transform, script4.transform);
                        string name = GetName(data4);
                        var icon = MailMgr.GetHeroIcon(data4.icon_url); 
                        script4.Draw(icon, name,null);
                        string des = UIUtil.XLAT("Mail_zhencha2");
                        if (des.Contains("{0}"))
                        {
                            des = string.Format(des, data4.name);
                        }
                        script4.DrawAnotherLabel(UIUtil.GetColorBBCodeString(des, "[d25555FF]"));
                    }
                    break; 
            }
            // Re-layout runs for every type, including unhandled ones, so the view is reset even
            // when nothing was added.
            Trans[content].table.Reposition();
            Trans[scrollView].scrollView.ResetPosition();
        }

        string GetIcon(SoltaTo.PB.Proto.MailBeSpied beSpyInfo)
        {
            var data = Table.TableDataMgr.GetTable<Table.PlayerImageTable>().GetData(beSpyInfo.icon_url);
            if (data != null)
            {
                return data.Icon;
            }
            return "lingzhu02";
        }

        /// <summary>
        /// Prefixes the guild name in brackets when one is present; for example gname "ABC" and
        /// name "Bob" give "[ABC]Bob", and an empty gname gives just "Bob".
        /// </summary>
        string GetName(SoltaTo.PB.Proto.MailBeSpied beSpyInfo)
        {
            string str = string.Empty;
            if (!string.IsNullOrEmpty(beSpyInfo.gname))
                str = string.Format("[{0}]{1}", beSpyInfo.gname, beSpyInfo.name);
            else
            {
                str = beSpyInfo.name;
            }
            return str;
        }
    }
