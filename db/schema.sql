-- 030 QStatProcessor: queue and agent counter history; the row nearest to QCS_START_TIME is the reset baseline.
CREATE TABLE IF NOT EXISTS callcent_queuestat (
    q_id varchar(64), queueno varchar(32), timeofupdate timestamp NOT NULL,
    dropped_before_poll bigint DEFAULT 0, callbacks_requested bigint DEFAULT 0, dropped_before_delivery bigint DEFAULT 0,
    calls_wait_time_expired bigint DEFAULT 0, serviced_calls bigint DEFAULT 0, calls_forcely_dropped bigint DEFAULT 0,
    total_wait_time bigint DEFAULT 0, total_talk_time bigint DEFAULT 0, longest_wait_time bigint DEFAULT 0);
CREATE TABLE IF NOT EXISTS callcent_agentstat (
    q_id varchar(64), queueno varchar(32), ag_id varchar(64), agentno varchar(32), timeofupdate timestamp NOT NULL,
    serviced_calls bigint DEFAULT 0, dropped_calls bigint DEFAULT 0, total_talk_time bigint DEFAULT 0);
