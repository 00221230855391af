-- Queue tables come with the base schema (schema6.sql); nothing to convert on a new database.
SELECT 1;
