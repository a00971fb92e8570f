-- Stand-in of what the MES's Oracle database holds beside the module's tables (db/schema.sql):
-- Oracle's nvl, the status name functions, the machine status procedure and the client
-- framework's privilege table.
CREATE OR REPLACE FUNCTION nvl(anycompatible, anycompatible) RETURNS anycompatible
  LANGUAGE sql IMMUTABLE AS 'select coalesce($1, $2)';

-- Names of G_MACHINE_MT_STATUS.MT_STATUS, as the module's buttons write them.
CREATE OR REPLACE FUNCTION DALSADEX.SJ_MT_MTStatus_Result(TSTATUS varchar) RETURNS varchar
  LANGUAGE sql IMMUTABLE AS $$
  select case TSTATUS when '0' then 'New' when '1' then 'Pending' when '2' then 'Complete'
                      when '3' then 'Reject' when '4' then 'Approve' else TSTATUS end $$;

-- Names of G_MACHINE_MT_WO.WO_STATUS: an order is worked on while offline and closed once approved.
CREATE OR REPLACE FUNCTION DALSADEX.SJ_MT_WOStatus_Result(TSTATUS varchar) RETURNS varchar
  LANGUAGE sql IMMUTABLE AS $$
  select case TSTATUS when '0' then 'New' when '1' then 'Offline' when '2' then 'Close'
                      else TSTATUS end $$;

-- Changes a machine's current status; answers 'OK', or a message when the next status is not
-- defined or the machine has no status row.
CREATE OR REPLACE PROCEDURE DALSADEX.SJ_MACHINE_CHG_STATUS(TMACHINEID varchar, TNEXT_STATUSID varchar,
  TEMPID varchar, TREASONID varchar, TMEMO varchar, TNOW timestamp, OUT TRES varchar)
  LANGUAGE plpgsql AS $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM DALSADEX.SYS_MACHINE_STATUS WHERE STATUS_ID = TNEXT_STATUSID::numeric) THEN
    TRES := 'Machine status not defined: ' || TNEXT_STATUSID;
    RETURN;
  END IF;
  UPDATE DALSADEX.G_MACHINE_STATUS SET CURRENT_STATUS_ID = TNEXT_STATUSID::numeric
   WHERE MACHINE_ID = TMACHINEID::numeric;
  IF FOUND THEN
    TRES := 'OK';
  ELSE
    TRES := 'Machine status not found: ' || TMACHINEID;
  END IF;
END $$;

-- The client framework's privileges: a user's level on a function of a program.
CREATE TABLE IF NOT EXISTS DALSADEX.SYS_PRIVILEGE (
  EMP_ID numeric,
  PROGRAM_NAME varchar(50),
  FUNCTION_NAME varchar(50),
  PRIVILEGE numeric
);
