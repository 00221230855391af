-- 022/016/012 call history: written by CallHistoryUpdater (callhistory3 ids are max+1, calldetails.idcallhistory2
-- holds the callhistory3 id), read through dnallocation (kind: 1 extension, 3 ring group, 4 queue, 5 DR,
-- 6 external line, 7 special menu, 11 fax); CallLogBackup backs up, restores and purges all of them (of the
-- call-centre tables it only needs the keys).
CREATE SEQUENCE IF NOT EXISTS sqcalldetail;
CREATE SEQUENCE IF NOT EXISTS scallcent_queuecalls;
CREATE SEQUENCE IF NOT EXISTS scallcent_ag_dropped_calls;
CREATE SEQUENCE IF NOT EXISTS scallcent_ag_queuestatus;
CREATE SEQUENCE IF NOT EXISTS schat_history_mess;
CREATE SEQUENCE IF NOT EXISTS schat_dest2chat_mess;
CREATE TABLE IF NOT EXISTS dnallocation (value varchar(64), kind int);
CREATE TABLE IF NOT EXISTS callhistory2 (idcallhistory2 int PRIMARY KEY, callid varchar(64), dur interval,
  starttime timestamp, from_no varchar(64), to_no varchar(64), group_no varchar(64), line_no varchar(64),
  is_answ bool, is_fail bool, is_compl bool, is_fromoutside bool);
CREATE TABLE IF NOT EXISTS callhistory3 (idcallhistory3 int PRIMARY KEY, callid varchar(64), duration interval,
  starttime timestamp, answertime timestamp, endtime timestamp, from_no varchar(64), to_no varchar(64),
  group_no varchar(64), line_no varchar(64), is_answ bool, is_fail bool, is_compl bool, is_fromoutside bool,
  callerid varchar(255), dialednumber varchar(255), lastcallerid varchar(255), lastdialednumber varchar(255),
  mediatype int, rate float8, totalcost float8, billprefix varchar(64), billratename varchar(255),
  numdetails int, grpanswdetail int, recfile varchar(1024), is_visible bool DEFAULT true);
CREATE TABLE IF NOT EXISTS calldetails (idcalldetail int PRIMARY KEY DEFAULT nextval('sqcalldetail'),
  idcallhistory2 int, detailnum int, parentdetailnum int, dest_num varchar(64), starttime timestamp, dur interval,
  answertime timestamp, status int, is_compl bool, specdsttype int, is_tooutside bool);
CREATE TABLE IF NOT EXISTS callcent_queuecalls (idcallcent_queuecalls int PRIMARY KEY DEFAULT nextval('scallcent_queuecalls'));
CREATE TABLE IF NOT EXISTS callcent_ag_dropped_calls (idcallcent_ag_dropped_calls int PRIMARY KEY DEFAULT nextval('scallcent_ag_dropped_calls'));
CREATE TABLE IF NOT EXISTS callcent_ag_queuestatus (idcallcent_ag_queuestatus int PRIMARY KEY DEFAULT nextval('scallcent_ag_queuestatus'));
CREATE TABLE IF NOT EXISTS chat_history_mess (id_chat_history int PRIMARY KEY DEFAULT nextval('schat_history_mess'),
  from_no varchar(64), time_received timestamp, message text);
CREATE TABLE IF NOT EXISTS chat_dest2chat_mess (id_chat_dest2chat_mess int PRIMARY KEY DEFAULT nextval('schat_dest2chat_mess'),
  fk_id_chat_mess int, to_no varchar(64), received bool DEFAULT false, is_visibleto_src bool DEFAULT true,
  is_visibleto_tono bool DEFAULT true);
