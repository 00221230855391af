-- Roles of a new installation: logsreader reads the call logs (its password is set by the wizard).
DO $$ BEGIN IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'logsreader') THEN CREATE ROLE logsreader LOGIN; END IF; END $$;
