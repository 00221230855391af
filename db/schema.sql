-- 011 setup wizard: system parameters and the prompt sets it imports (promptlang = one set per
-- language, prompt = its prompts).
CREATE TABLE IF NOT EXISTS parameter (
    idparameter serial PRIMARY KEY,
    name varchar(255) NOT NULL UNIQUE,
    value text NOT NULL DEFAULT '',
    description text NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS promptlang (
    idpromptlang serial PRIMARY KEY,
    langcode varchar(10) NOT NULL,
    culturecode varchar(10) NOT NULL,
    promptsettype integer NOT NULL DEFAULT 1,
    promptsetname varchar(255) NOT NULL DEFAULT '',
    usealtnumber boolean NOT NULL DEFAULT false,
    folder varchar(260) NOT NULL DEFAULT '',
    version varchar(255) NOT NULL DEFAULT '',
    description varchar(255) NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS prompt (
    idprompt serial PRIMARY KEY,
    fkidpromptlang integer NOT NULL REFERENCES promptlang (idpromptlang) ON DELETE CASCADE,
    promptcode varchar(255) NOT NULL,
    transcription text NOT NULL DEFAULT '',
    file varchar(255) NOT NULL DEFAULT ''
);
-- 022/016/012 call history: written by CallHistoryUpdater (callhistory3 ids are max+1, calldetails.idcallhistory2
-- holds the callhistory3 id), read through dnallocation (kind: 1 extension, 3 ring group, 4 queue, 5 DR,
-- 6 external line, 7 special menu, 11 fax); CallLogBackup backs up, restores and purges all of them (of the
-- call-centre tables it only needs the keys).
-- 030 QStatProcessor: queue and agent counter history; the row nearest to QCS_START_TIME is the reset baseline.
CREATE TABLE IF NOT EXISTS callcent_queuestat (
    q_id varchar(64), queueno varchar(32), timeofupdate timestamp NOT NULL,
    dropped_before_poll bigint DEFAULT 0, callbacks_requested bigint DEFAULT 0, dropped_before_delivery bigint DEFAULT 0,
    calls_wait_time_expired bigint DEFAULT 0, serviced_calls bigint DEFAULT 0, calls_forcely_dropped bigint DEFAULT 0,
    total_wait_time bigint DEFAULT 0, total_talk_time bigint DEFAULT 0, longest_wait_time bigint DEFAULT 0);
CREATE TABLE IF NOT EXISTS callcent_agentstat (
    q_id varchar(64), queueno varchar(32), ag_id varchar(64), agentno varchar(32), timeofupdate timestamp NOT NULL,
    serviced_calls bigint DEFAULT 0, dropped_calls bigint DEFAULT 0, total_talk_time bigint DEFAULT 0);
-- ===== 006 Call Reporter (MelnoVio): tables it reads, its login and the functions its reports call =====
-- callhistory3 and calldetails as in the call-history family's sketch (written by 016/022).
CREATE SEQUENCE IF NOT EXISTS sqcalldetail;
CREATE SEQUENCE IF NOT EXISTS scallcent_queuecalls;
CREATE SEQUENCE IF NOT EXISTS scallcent_ag_dropped_calls;
CREATE SEQUENCE IF NOT EXISTS scallcent_ag_queuestatus;
CREATE SEQUENCE IF NOT EXISTS schat_history_mess;
CREATE SEQUENCE IF NOT EXISTS schat_dest2chat_mess;
CREATE TABLE IF NOT EXISTS dnallocation (value varchar(64), kind int);
-- The numbers of the sample store (stubs/PhoneSystem/sample): extensions 100-102, ring group 800, queue 801,
-- IVR 802, external line 10000.
INSERT INTO dnallocation (value, kind) SELECT v, k FROM (VALUES ('100',1),('101',1),('102',1),('800',3),('801',4),('802',5),('10000',6)) s(v, k)
  WHERE NOT EXISTS (SELECT 1 FROM dnallocation d WHERE d.value = s.v);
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
-- ===== 006 Call Reporter (MelnoVio): tables it reads, its login and the functions its reports call =====
-- callhistory3 and calldetails: the call-history tables above (written by 016/022).
-- Queues and their numbers (Utility.FillComboWithDnFromDB: queue.fkiddn = dn.iddn).
CREATE TABLE IF NOT EXISTS dn (iddn int PRIMARY KEY, value varchar);
CREATE TABLE IF NOT EXISTS queue (idqueue int PRIMARY KEY, fkiddn int, name varchar);
-- The reports log in as logsreader (password: BRIVOLIAPhoneSystem.ini [CallReports] PASSWORD).
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'logsreader') THEN
    CREATE ROLE logsreader LOGIN PASSWORD 'logsreader';
  END IF;
END $$;
GRANT SELECT ON callhistory3, calldetails, dn, queue TO logsreader;

-- Call-log report columns: interval between two times, the call's state, whether it went outside.
CREATE OR REPLACE FUNCTION calcinterv(timestamp, timestamp) RETURNS interval AS
$$ SELECT $2 - $1 $$ LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION GetCallStatus(varchar) RETURNS varchar AS
$$ SELECT CASE WHEN bool_or(is_answ) THEN 'Answered' WHEN bool_or(is_fail) THEN 'Failed' ELSE 'Unanswered' END
   FROM callhistory3 WHERE callid = $1 $$ LANGUAGE sql STABLE;
CREATE OR REPLACE FUNCTION CallHasOutbound(int) RETURNS bool AS
$$ SELECT EXISTS (SELECT 1 FROM calldetails WHERE idcallhistory2 = $1 AND is_tooutside) $$ LANGUAGE sql STABLE;

-- Calls that reached a queue (group_no is a queue's number); '' means all queues.
CREATE OR REPLACE FUNCTION callcent_qcalls(varchar) RETURNS SETOF callhistory3 AS
$$ SELECT c.* FROM callhistory3 c
   WHERE c.group_no IN (SELECT dn.value FROM queue JOIN dn ON queue.fkiddn = dn.iddn) AND ($1 = '' OR c.group_no = $1) $$
LANGUAGE sql STABLE;
-- Individual lost calls of a queue in a period.
CREATE OR REPLACE FUNCTION QueueData(varchar, timestamp, timestamp)
RETURNS TABLE (queue_no varchar, from_no varchar, callerid varchar, starttime timestamp, waittime interval) AS
$$ SELECT c.group_no, c.from_no, c.callerid, c.starttime, c.endtime - c.starttime
   FROM callcent_qcalls($1) c WHERE c.starttime BETWEEN $2 AND $3 AND NOT c.is_answ ORDER BY c.starttime $$ LANGUAGE sql STABLE;
-- Answered calls whose waiting time was under ('u') or over ('o') the interval.
CREATE OR REPLACE FUNCTION QueueDataAnsw(varchar, timestamp, timestamp, interval, varchar)
RETURNS TABLE (queue_no varchar, from_no varchar, callerid varchar, agent varchar, starttime timestamp, answertime timestamp, waittime interval) AS
$$ SELECT c.group_no, c.from_no, c.callerid, c.to_no, c.starttime, c.answertime, c.answertime - c.starttime
   FROM callcent_qcalls($1) c WHERE c.starttime BETWEEN $2 AND $3 AND c.is_answ
   AND CASE $5 WHEN 'u' THEN c.answertime - c.starttime < $4 ELSE c.answertime - c.starttime > $4 END
   ORDER BY c.starttime $$ LANGUAGE sql STABLE;
-- Lost calls whose waiting time was under ('u') or over ('o') the interval.
CREATE OR REPLACE FUNCTION QueueDataTotLost(varchar, timestamp, timestamp, interval, varchar)
RETURNS TABLE (queue_no varchar, from_no varchar, callerid varchar, starttime timestamp, waittime interval) AS
$$ SELECT q.* FROM QueueData($1, $2, $3) q
   WHERE CASE $5 WHEN 'u' THEN q.waittime < $4 ELSE q.waittime > $4 END $$ LANGUAGE sql STABLE;
-- Team answer waiting time: answered calls that waited longer than the interval.
CREATE OR REPLACE FUNCTION callcent_qteamwaitansw(varchar, timestamp, timestamp, interval)
RETURNS TABLE (queue_no varchar, from_no varchar, callerid varchar, agent varchar, starttime timestamp, answertime timestamp, waittime interval) AS
$$ SELECT * FROM QueueDataAnsw($1, $2, $3, $4, 'o') $$ LANGUAGE sql STABLE;

-- Chart periods of a day by hour ('h'), of its month by day ('d') or of its year by month ('m').
CREATE OR REPLACE FUNCTION callcent_periods(d date, mode varchar) RETURNS TABLE (period varchar, t0 timestamp, t1 timestamp) AS
$$ SELECT (CASE mode WHEN 'h' THEN to_char(g, 'HH24:00') WHEN 'd' THEN to_char(g, 'DD') ELSE to_char(g, 'Mon') END)::varchar, g, g + x.s
   FROM (SELECT CASE mode WHEN 'h' THEN interval '1 hour' WHEN 'd' THEN interval '1 day' ELSE interval '1 month' END AS s,
                CASE mode WHEN 'h' THEN d::timestamp WHEN 'd' THEN date_trunc('month', d) ELSE date_trunc('year', d) END AS b,
                CASE mode WHEN 'h' THEN interval '1 day' WHEN 'd' THEN interval '1 month' ELSE interval '1 year' END AS len) x,
        generate_series(x.b, x.b + x.len - x.s, x.s) g
   ORDER BY g $$ LANGUAGE sql IMMUTABLE;
-- Answered and unanswered queue calls per period.
CREATE OR REPLACE FUNCTION CallCent_Chart_AnUansw(varchar, date, varchar)
RETURNS TABLE (period varchar, answered bigint, unanswered bigint) AS
$$ SELECT p.period, count(c.idcallhistory3) FILTER (WHERE c.is_answ), count(c.idcallhistory3) FILTER (WHERE NOT c.is_answ)
   FROM callcent_periods($2, $3) p LEFT JOIN callcent_qcalls($1) c ON c.starttime >= p.t0 AND c.starttime < p.t1
   GROUP BY p.period, p.t0 ORDER BY p.t0 $$ LANGUAGE sql STABLE;
-- Answered ('a') or unanswered ('u') queue calls per hour, day or month.
CREATE OR REPLACE FUNCTION callcent_chart(varchar, date, varchar, varchar) RETURNS TABLE (period varchar, calls bigint) AS
$$ SELECT p.period, count(c.idcallhistory3) FILTER (WHERE c.is_answ = ($4 = 'a'))
   FROM callcent_periods($2, $3) p LEFT JOIN callcent_qcalls($1) c ON c.starttime >= p.t0 AND c.starttime < p.t1
   GROUP BY p.period, p.t0 ORDER BY p.t0 $$ LANGUAGE sql STABLE;
CREATE OR REPLACE FUNCTION CallCent_ChartByHour(varchar, date, varchar) RETURNS TABLE (period varchar, calls bigint) AS
$$ SELECT * FROM callcent_chart($1, $2, 'h', $3) $$ LANGUAGE sql STABLE;
CREATE OR REPLACE FUNCTION CallCent_ChartByDay(varchar, date, varchar) RETURNS TABLE (period varchar, calls bigint) AS
$$ SELECT * FROM callcent_chart($1, $2, 'd', $3) $$ LANGUAGE sql STABLE;
CREATE OR REPLACE FUNCTION CallCent_ChartByMonth(varchar, date, varchar) RETURNS TABLE (period varchar, calls bigint) AS
$$ SELECT * FROM callcent_chart($1, $2, 'm', $3) $$ LANGUAGE sql STABLE;
-- 026 AssistantClient: chat history (as on part/callhistory).
CREATE SEQUENCE IF NOT EXISTS schat_history_mess;
CREATE SEQUENCE IF NOT EXISTS schat_dest2chat_mess;
CREATE TABLE IF NOT EXISTS chat_history_mess (id_chat_history int PRIMARY KEY DEFAULT nextval('schat_history_mess'),
  from_no varchar(64), time_received timestamp, message text);
CREATE TABLE IF NOT EXISTS chat_dest2chat_mess (id_chat_dest2chat_mess int PRIMARY KEY DEFAULT nextval('schat_dest2chat_mess'),
  fk_id_chat_mess int, to_no varchar(64), received bool DEFAULT false, is_visibleto_src bool DEFAULT true,
  is_visibleto_tono bool DEFAULT true);
-- 030 QStatProcessor: queue and agent counter history; the row nearest to QCS_START_TIME is the reset baseline.
CREATE TABLE IF NOT EXISTS callcent_queuestat (
    q_id varchar(64), queueno varchar(32), timeofupdate timestamp NOT NULL,
    dropped_before_poll bigint DEFAULT 0, callbacks_requested bigint DEFAULT 0, dropped_before_delivery bigint DEFAULT 0,
    calls_wait_time_expired bigint DEFAULT 0, serviced_calls bigint DEFAULT 0, calls_forcely_dropped bigint DEFAULT 0,
    total_wait_time bigint DEFAULT 0, total_talk_time bigint DEFAULT 0, longest_wait_time bigint DEFAULT 0);
CREATE TABLE IF NOT EXISTS callcent_agentstat (
    q_id varchar(64), queueno varchar(32), ag_id varchar(64), agentno varchar(32), timeofupdate timestamp NOT NULL,
    serviced_calls bigint DEFAULT 0, dropped_calls bigint DEFAULT 0, total_talk_time bigint DEFAULT 0);
