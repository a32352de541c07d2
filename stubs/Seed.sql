-- Seed of the host platform stand-in: the signed-in user, menus, workflow and dictionary metadata.
INSERT INTO T_CAUSER VALUES (1, '管理员');
INSERT INTO T_CAUSER VALUES (2, '出纳');
