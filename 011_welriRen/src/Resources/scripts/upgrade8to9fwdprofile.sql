-- Forwarding profiles are kept by the configuration server; the database records the version.
UPDATE parameter SET value = '@VERSION@' WHERE name = 'VERSION';
