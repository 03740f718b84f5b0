-- Master data of the game (okazuzenkoku.db), built with: sqlite3 okazuzenkoku.db < okazuzenkoku.sql
-- Plain invented content. Generated rows use recursive CTEs; tables whose list is read as
-- list[id-1] keep their ids contiguous from 1.
PRAGMA foreign_keys = OFF;
BEGIN TRANSACTION;

CREATE TABLE m_member (member_id INTEGER NOT NULL PRIMARY KEY, attribute_id INTEGER NOT NULL, prefecture_id INTEGER NOT NULL, name TEXT NOT NULL, dominant_arm INTEGER NOT NULL, rot_rate INTEGER NOT NULL, additional_round INTEGER NOT NULL, picture_path TEXT NOT NULL, personality TEXT);
CREATE TABLE m_member_parameters (serial_id INTEGER NOT NULL PRIMARY KEY, member_id INTEGER NOT NULL, type_id INTEGER NOT NULL, pitcher REAL NOT NULL, catcher REAL NOT NULL, first REAL NOT NULL, second REAL NOT NULL, third REAL NOT NULL, short REAL NOT NULL, outfielder REAL NOT NULL, top_group REAL NOT NULL, middle_group REAL NOT NULL, last_group REAL NOT NULL, growth_speed INTEGER NOT NULL, luck_point INTEGER NOT NULL, meet0 REAL NOT NULL, meet1 REAL NOT NULL, meet2 REAL NOT NULL, meet3 REAL NOT NULL, meet4 REAL NOT NULL, meet5 REAL NOT NULL, power0 REAL NOT NULL, power1 REAL NOT NULL, power2 REAL NOT NULL, power3 REAL NOT NULL, power4 REAL NOT NULL, power5 REAL NOT NULL, run0 REAL NOT NULL, run1 REAL NOT NULL, run2 REAL NOT NULL, run3 REAL NOT NULL, run4 REAL NOT NULL, run5 REAL NOT NULL, throw0 REAL NOT NULL, throw1 REAL NOT NULL, throw2 REAL NOT NULL, throw3 REAL NOT NULL, throw4 REAL NOT NULL, throw5 REAL NOT NULL, defensive0 REAL NOT NULL, defensive1 REAL NOT NULL, defensive2 REAL NOT NULL, defensive3 REAL NOT NULL, defensive4 REAL NOT NULL, defensive5 REAL NOT NULL, speed0 REAL NOT NULL, speed1 REAL NOT NULL, speed2 REAL NOT NULL, speed3 REAL NOT NULL, speed4 REAL NOT NULL, speed5 REAL NOT NULL, control0 REAL NOT NULL, control1 REAL NOT NULL, control2 REAL NOT NULL, control3 REAL NOT NULL, control4 REAL NOT NULL, control5 REAL NOT NULL, stamina0 REAL NOT NULL, stamina1 REAL NOT NULL, stamina2 REAL NOT NULL, stamina3 REAL NOT NULL, stamina4 REAL NOT NULL, stamina5 REAL NOT NULL, slider0 REAL NOT NULL, slider1 REAL NOT NULL, slider2 REAL NOT NULL, slider3 REAL NOT NULL, slider4 REAL NOT NULL, slider5 REAL NOT NULL, curve0 REAL NOT NULL, curve1 REAL NOT NULL, curve2 REAL NOT NULL, curve3 REAL NOT NULL, curve4 REAL NOT NULL, curve5 REAL NOT NULL, fork0 REAL NOT NULL, fork1 REAL NOT NULL, fork2 REAL NOT NULL, fork3 REAL NOT NULL, fork4 REAL NOT NULL, fork5 REAL NOT NULL, sinker0 REAL NOT NULL, sinker1 REAL NOT NULL, sinker2 REAL NOT NULL, sinker3 REAL NOT NULL, sinker4 REAL NOT NULL, sinker5 REAL NOT NULL, shoot0 REAL NOT NULL, shoot1 REAL NOT NULL, shoot2 REAL NOT NULL, shoot3 REAL NOT NULL, shoot4 REAL NOT NULL, shoot5 REAL NOT NULL, unlock_turn INTEGER NOT NULL, star_member INTEGER NOT NULL, price INTEGER NOT NULL);
CREATE TABLE m_coach (serial_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, skill_id INTEGER NOT NULL, unlock_turn INTEGER NOT NULL, price INTEGER NOT NULL, picture_id TEXT NOT NULL, personality TEXT);
CREATE TABLE m_manager (serial_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, skill_id INTEGER NOT NULL, unlock_turn INTEGER NOT NULL, price INTEGER NOT NULL, picture_id TEXT NOT NULL, personality TEXT);
CREATE TABLE m_enemy_team (serial_id INTEGER NOT NULL PRIMARY KEY, team_id INTEGER NOT NULL, batting_order INTEGER NOT NULL, position INTEGER NOT NULL, grade INTEGER NOT NULL, name TEXT NOT NULL, dominant_arm INTEGER NOT NULL, pitcher REAL NOT NULL, catcher REAL NOT NULL, first REAL NOT NULL, second REAL NOT NULL, third REAL NOT NULL, short REAL NOT NULL, outfielder REAL NOT NULL, top_group REAL NOT NULL, middle_group REAL NOT NULL, last_group REAL NOT NULL, meet REAL NOT NULL, power REAL NOT NULL, run REAL NOT NULL, throw REAL NOT NULL, defensive REAL NOT NULL, speed REAL NOT NULL, control REAL NOT NULL, stamina REAL NOT NULL, slider REAL NOT NULL, curve REAL NOT NULL, fork REAL NOT NULL, sinker REAL NOT NULL, shoot REAL NOT NULL, skill_id INTEGER, picture_id TEXT NOT NULL, personality TEXT);
CREATE TABLE m_enemy_team_detail (team_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, scoreboard_name TEXT NOT NULL, comment_win_1 TEXT NOT NULL, comment_win_2 TEXT NOT NULL, comment_lose_1 TEXT NOT NULL, comment_lose_2 TEXT NOT NULL, point_1 INTEGER NOT NULL, point_2 INTEGER NOT NULL, point_3 INTEGER NOT NULL, point_4 INTEGER NOT NULL);
CREATE TABLE m_event (serial_id INTEGER NOT NULL PRIMARY KEY, happen_turn INTEGER NOT NULL, condition INTEGER NOT NULL, judge_turn INTEGER, match_attribute INTEGER, enemy_team_id INTEGER, message TEXT NOT NULL, picture_id TEXT NOT NULL);
CREATE TABLE m_training (serial_id INTEGER NOT NULL PRIMARY KEY, training_id INTEGER NOT NULL, training_level INTEGER NOT NULL, meet REAL NOT NULL, power REAL NOT NULL, run REAL NOT NULL, throw REAL NOT NULL, defence REAL NOT NULL, speed REAL NOT NULL, controll REAL NOT NULL, stamina REAL NOT NULL, breaking_ball REAL NOT NULL, meet_degree INTEGER NOT NULL, power_degree INTEGER NOT NULL, run_degree INTEGER NOT NULL, throw_degree INTEGER NOT NULL, defence_degree INTEGER NOT NULL, speed_degree INTEGER NOT NULL, controll_degree INTEGER NOT NULL, stamina_degree INTEGER NOT NULL, breaking_ball_degree INTEGER NOT NULL);
CREATE TABLE m_title (serial_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, comment TEXT NOT NULL);
CREATE TABLE m_dominant_arm (dominant_arm_id INTEGER NOT NULL PRIMARY KEY, dominant_arm TEXT NOT NULL, effect TEXT NOT NULL);
CREATE TABLE m_coach_skill (skill_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, trigger_percentage INTEGER NOT NULL, top_group INTEGER NOT NULL, middle_group INTEGER NOT NULL, last_group INTEGER NOT NULL, growth_speed INTEGER NOT NULL, rot_rate INTEGER NOT NULL, luck_point INTEGER NOT NULL, meet INTEGER NOT NULL, power INTEGER NOT NULL, run INTEGER NOT NULL, throw INTEGER NOT NULL, defensive INTEGER NOT NULL, speed INTEGER NOT NULL, control INTEGER NOT NULL, stamina INTEGER NOT NULL, slider INTEGER NOT NULL, curve INTEGER NOT NULL, fork INTEGER NOT NULL, sinker INTEGER NOT NULL, shoot INTEGER NOT NULL, comment TEXT NOT NULL);
CREATE TABLE m_manager_skill (skill_id INTEGER NOT NULL PRIMARY KEY, trigger_percentage INTEGER NOT NULL, top_group INTEGER NOT NULL, middle_group INTEGER NOT NULL, last_group INTEGER NOT NULL, growth_speed INTEGER NOT NULL, rot_rate INTEGER NOT NULL, luck_point INTEGER NOT NULL, meet INTEGER NOT NULL, power INTEGER NOT NULL, run INTEGER NOT NULL, throw INTEGER NOT NULL, defensive INTEGER NOT NULL, speed INTEGER NOT NULL, control INTEGER NOT NULL, stamina INTEGER NOT NULL, slider INTEGER NOT NULL, curve INTEGER NOT NULL, fork INTEGER NOT NULL, sinker INTEGER NOT NULL, shoot INTEGER NOT NULL, movie_reward_bonus INTEGER NOT NULL, comment TEXT NOT NULL);
CREATE TABLE m_attribute (attribute_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, effect TEXT NOT NULL, trigger_percentage INTEGER NOT NULL, top_group INTEGER NOT NULL, middle_group INTEGER NOT NULL, last_group INTEGER NOT NULL, growth_speed INTEGER NOT NULL, rot_rate INTEGER NOT NULL, luck_point INTEGER NOT NULL, meet INTEGER NOT NULL, power INTEGER NOT NULL, run INTEGER NOT NULL, throw INTEGER NOT NULL, defensive INTEGER NOT NULL, speed INTEGER NOT NULL, control INTEGER NOT NULL, stamina INTEGER NOT NULL, slider INTEGER NOT NULL, curve INTEGER NOT NULL, fork INTEGER NOT NULL, sinker INTEGER NOT NULL, shoot INTEGER NOT NULL, display_priority INTEGER NOT NULL, picture_path TEXT NOT NULL);
CREATE TABLE m_harmony (harmony_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, effect TEXT NOT NULL, trigger_percentage INTEGER NOT NULL, top_group INTEGER NOT NULL, middle_group INTEGER NOT NULL, last_group INTEGER NOT NULL, growth_speed INTEGER NOT NULL, rot_rate INTEGER NOT NULL, luck_point INTEGER NOT NULL, meet INTEGER NOT NULL, power INTEGER NOT NULL, run INTEGER NOT NULL, throw INTEGER NOT NULL, defensive INTEGER NOT NULL, speed INTEGER NOT NULL, control INTEGER NOT NULL, stamina INTEGER NOT NULL, slider INTEGER NOT NULL, curve INTEGER NOT NULL, fork INTEGER NOT NULL, sinker INTEGER NOT NULL, shoot INTEGER NOT NULL, display_priority INTEGER NOT NULL, picture_path TEXT NOT NULL);
CREATE TABLE m_harmony2 (harmony_id INTEGER NOT NULL, member_id INTEGER NOT NULL, PRIMARY KEY (harmony_id, member_id));
CREATE TABLE m_random_event (serial_id INTEGER NOT NULL PRIMARY KEY, group_id INTEGER NOT NULL, happen_percentage INTEGER NOT NULL, point INTEGER NOT NULL, top_group INTEGER NOT NULL, middle_group INTEGER NOT NULL, last_group INTEGER NOT NULL, meet REAL NOT NULL, power REAL NOT NULL, run REAL NOT NULL, throw REAL NOT NULL, defensive REAL NOT NULL, speed REAL NOT NULL, control REAL NOT NULL, stamina REAL NOT NULL, slider REAL NOT NULL, curve REAL NOT NULL, fork REAL NOT NULL, sinker REAL NOT NULL, shoot REAL NOT NULL, training_knock INTEGER NOT NULL, training_defense INTEGER NOT NULL, training_run INTEGER NOT NULL, training_study INTEGER NOT NULL, training_throw INTEGER NOT NULL, training_pitching INTEGER NOT NULL, ticket INTEGER NOT NULL, ticket2 INTEGER NOT NULL, lottery INTEGER NOT NULL, comment TEXT NOT NULL);
CREATE TABLE m_freshness (serial_id INTEGER NOT NULL PRIMARY KEY, max_freshness INTEGER NOT NULL);
CREATE TABLE m_round_bonus (round_count INTEGER NOT NULL PRIMARY KEY, bonus_rate_movie REAL NOT NULL, bonus_rate_training REAL NOT NULL, bonus_rate_match REAL NOT NULL, bonus_rate_event REAL NOT NULL, bonus_rate_sns REAL NOT NULL, bonus_rate_ending REAL NOT NULL);
CREATE TABLE m_lottery (level INTEGER NOT NULL PRIMARY KEY, caption TEXT NOT NULL, n1 INTEGER NOT NULL, r1 INTEGER NOT NULL, sr1 INTEGER NOT NULL, ssr1 INTEGER NOT NULL, ur1 INTEGER NOT NULL, n2 INTEGER NOT NULL, r2 INTEGER NOT NULL, sr2 INTEGER NOT NULL, ssr2 INTEGER NOT NULL, ur2 INTEGER NOT NULL, background_color TEXT NOT NULL, foreground_color TEXT NOT NULL);
CREATE TABLE m_lottery_rate (serial_id INTEGER NOT NULL PRIMARY KEY, n INTEGER NOT NULL, r INTEGER NOT NULL, sr INTEGER NOT NULL, ssr INTEGER NOT NULL, ur INTEGER NOT NULL);
CREATE TABLE m_campaign (round_count INTEGER NOT NULL PRIMARY KEY, lottery_level INTEGER NOT NULL, first_member_id INTEGER NOT NULL, scout_id INTEGER NOT NULL, comment TEXT NOT NULL);
CREATE TABLE m_clubroom_item (item_id INTEGER NOT NULL PRIMARY KEY, sprite_name TEXT NOT NULL, width INTEGER NOT NULL, height INTEGER NOT NULL, se_name TEXT NOT NULL, popup_rate REAL NOT NULL, popup_interval INTEGER, alive_time REAL NOT NULL, point INTEGER, freshness INTEGER, facility INTEGER);
CREATE TABLE m_event_calendar (turn INTEGER NOT NULL PRIMARY KEY, year INTEGER, month INTEGER, week INTEGER, day INTEGER, period TEXT, display_text TEXT NOT NULL);
CREATE TABLE m_limit_break_point (point_id INTEGER NOT NULL PRIMARY KEY, first INTEGER NOT NULL, second INTEGER NOT NULL, third INTEGER NOT NULL, fourth INTEGER NOT NULL);
CREATE TABLE m_defense_levelup_point (position_id INTEGER NOT NULL PRIMARY KEY, f INTEGER NOT NULL, e INTEGER NOT NULL, d INTEGER NOT NULL, c INTEGER NOT NULL, b INTEGER NOT NULL, a INTEGER NOT NULL, s INTEGER NOT NULL);
CREATE TABLE m_tips (tips_id INTEGER NOT NULL PRIMARY KEY, title TEXT NOT NULL, comment TEXT NOT NULL, unlock_round INTEGER NOT NULL);
CREATE TABLE m_tutorial (tutorial_id INTEGER NOT NULL PRIMARY KEY, group_id INTEGER NOT NULL, title TEXT NOT NULL, picture_path TEXT NOT NULL, turn INTEGER NOT NULL);
CREATE TABLE m_match_result (result_id INTEGER NOT NULL PRIMARY KEY, result INTEGER NOT NULL, point_difference INTEGER NOT NULL, point INTEGER NOT NULL, "0" TEXT NOT NULL, "1" TEXT NOT NULL, "2" TEXT NOT NULL, "3" TEXT NOT NULL, "4" TEXT NOT NULL, enemy_team_comment_id INTEGER NOT NULL);
CREATE TABLE m_cpu_team_detail (team_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, scoreboard_name TEXT NOT NULL, comment TEXT NOT NULL, comment_win_1 TEXT NOT NULL, comment_win_2 TEXT NOT NULL, comment_lose_1 TEXT NOT NULL, comment_lose_2 TEXT NOT NULL, leader_picture_path TEXT NOT NULL);
CREATE TABLE m_match_score (score_id INTEGER NOT NULL PRIMARY KEY, damage REAL NOT NULL, "0" INTEGER, "1" INTEGER, "2" INTEGER, "3" INTEGER, "4" INTEGER, "5" INTEGER, "6" INTEGER, "7" INTEGER, "8" INTEGER, "9" INTEGER);
CREATE TABLE m_manager_message (serial_id INTEGER NOT NULL PRIMARY KEY, message_reward TEXT NOT NULL, message_yes1 TEXT NOT NULL, message_yes2 TEXT NOT NULL, message_no TEXT NOT NULL);
CREATE TABLE m_prefecture (serial_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, meet INTEGER NOT NULL, power INTEGER NOT NULL, run INTEGER NOT NULL, throw INTEGER NOT NULL, defensive INTEGER NOT NULL, speed INTEGER NOT NULL, control INTEGER NOT NULL, stamina INTEGER NOT NULL, slider INTEGER NOT NULL, curve INTEGER NOT NULL, fork INTEGER NOT NULL, sinker INTEGER NOT NULL, shoot INTEGER NOT NULL);
CREATE TABLE m_member_skill (skill_id INTEGER NOT NULL PRIMARY KEY, name TEXT NOT NULL, trigger_percentage INTEGER NOT NULL, random_num_attack_min INTEGER NOT NULL, random_num_attack_max INTEGER NOT NULL, random_num_defence_min INTEGER NOT NULL, random_num_defence_max INTEGER NOT NULL);
CREATE TABLE m_member_skill2 (member_id INTEGER NOT NULL, skill_id INTEGER NOT NULL, PRIMARY KEY (member_id, skill_id));
-- The player's own team, written by the game (INSERT OR REPLACE ... VALUES by position).
CREATE TABLE d_my_team (serial_id INTEGER PRIMARY KEY, display_no INTEGER NOT NULL, pitcher REAL, catcher REAL, first REAL, second REAL, third REAL, short REAL, outfielder REAL, meet REAL, meet_limit_break INTEGER, power REAL, power_limit_break INTEGER, run REAL, run_limit_break INTEGER, throw REAL, throw_limit_break INTEGER, defensive REAL, defensive_limit_break INTEGER, speed REAL, speed_limit_break INTEGER, control REAL, control_limit_break INTEGER, stamina REAL, stamina_limit_break INTEGER, slider REAL, slider_limit_break INTEGER, curve REAL, curve_limit_break INTEGER, fork REAL, fork_limit_break INTEGER, sinker REAL, sinker_limit_break INTEGER, shoot REAL, shoot_limit_break INTEGER, top_group INTEGER, middle_group INTEGER, last_group INTEGER);

-- Members 1..401 can be scouted; 402..418 are the first-install squad (serials 2006..2022);
-- 419..423 belong to serials 2023..2027 (2027 is the collection-complete reward).
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 423)
INSERT INTO m_member
SELECT i, 1 + i % 8, 1 + i % 47, '部員' || i, 1 + i % 3, 50 + (i * 7) % 101,
    CASE WHEN i BETWEEN 381 AND 401 THEN 1 ELSE 0 END,
    'member_' || i,
    CASE i % 5 WHEN 0 THEN NULL WHEN 1 THEN '明るい' WHEN 2 THEN 'まじめ' WHEN 3 THEN 'マイペース' ELSE '熱血' END
FROM n;

-- Five rows per member (N, R, SR, SSR, UR). Stats 0..100 (speed in km/h, up to 170); each
-- tier 0..5 is the next cap. Aptitudes and batting groups are whole numbers.
WITH RECURSIVE n(s) AS (SELECT 1 UNION ALL SELECT s + 1 FROM n WHERE s < 2027),
p AS (
    SELECT s,
        CASE WHEN s <= 2005 THEN (s - 1) / 5 + 1 ELSE 402 + (s - 2006) END AS m,
        CASE WHEN s <= 2005 THEN (s - 1) % 5 + 1 WHEN s <= 2022 THEN 1 WHEN s <= 2026 THEN 3 ELSE 5 END AS t
    FROM n),
q AS (
    SELECT s, m, t,
        m % 4 = 0 AS isp,
        1 + m % 7 AS pos,
        15 + 7 * (t - 1) + (m * 13) % 11 AS b,
        8 + t AS st
    FROM p),
v AS (
    SELECT s, m, t, isp, pos, b, st,
        CASE WHEN isp THEN b ELSE MAX(5, b - 8) END AS pb,
        CASE WHEN isp THEN MAX(5, b - 6) ELSE b END AS fb
    FROM q)
INSERT INTO m_member_parameters
SELECT s, m, t,
    CASE WHEN isp THEN 70 + m % 25 ELSE 10 + m % 20 END,
    CASE WHEN pos = 1 THEN 75 ELSE 30 END,
    CASE WHEN pos = 2 THEN 75 ELSE 35 END,
    CASE WHEN pos = 3 THEN 75 ELSE 30 END,
    CASE WHEN pos = 4 THEN 75 ELSE 30 END,
    CASE WHEN pos = 5 THEN 75 ELSE 30 END,
    CASE WHEN pos >= 6 THEN 75 ELSE 40 END,
    30 + (m * 3) % 60, 30 + (m * 5) % 60, 30 + (m * 7) % 60,
    80 + (m % 5) * 10, 60 + m % 41,
    MIN(100, fb), MIN(100, fb + st), MIN(100, fb + 2 * st), MIN(100, fb + 3 * st), MIN(100, fb + 4 * st), MIN(100, fb + 5 * st),
    MIN(100, fb + 2), MIN(100, fb + 2 + st), MIN(100, fb + 2 + 2 * st), MIN(100, fb + 2 + 3 * st), MIN(100, fb + 2 + 4 * st), MIN(100, fb + 2 + 5 * st),
    MIN(100, fb + 1), MIN(100, fb + 1 + st), MIN(100, fb + 1 + 2 * st), MIN(100, fb + 1 + 3 * st), MIN(100, fb + 1 + 4 * st), MIN(100, fb + 1 + 5 * st),
    MIN(100, fb), MIN(100, fb + st), MIN(100, fb + 2 * st), MIN(100, fb + 3 * st), MIN(100, fb + 4 * st), MIN(100, fb + 5 * st),
    MIN(100, fb + 3), MIN(100, fb + 3 + st), MIN(100, fb + 3 + 2 * st), MIN(100, fb + 3 + 3 * st), MIN(100, fb + 3 + 4 * st), MIN(100, fb + 3 + 5 * st),
    MIN(170, 100 + pb), MIN(170, 100 + pb + st), MIN(170, 100 + pb + 2 * st), MIN(170, 100 + pb + 3 * st), MIN(170, 100 + pb + 4 * st), MIN(170, 100 + pb + 5 * st),
    MIN(100, pb), MIN(100, pb + st), MIN(100, pb + 2 * st), MIN(100, pb + 3 * st), MIN(100, pb + 4 * st), MIN(100, pb + 5 * st),
    MIN(100, pb + 2), MIN(100, pb + 2 + st), MIN(100, pb + 2 + 2 * st), MIN(100, pb + 2 + 3 * st), MIN(100, pb + 2 + 4 * st), MIN(100, pb + 2 + 5 * st),
    CASE WHEN m % 5 IN (0, 1) THEN pb ELSE pb / 2 END, CASE WHEN m % 5 IN (0, 1) THEN MIN(100, pb + st) ELSE pb / 2 + st END, CASE WHEN m % 5 IN (0, 1) THEN MIN(100, pb + 2 * st) ELSE pb / 2 + 2 * st END, CASE WHEN m % 5 IN (0, 1) THEN MIN(100, pb + 3 * st) ELSE MIN(100, pb / 2 + 3 * st) END, CASE WHEN m % 5 IN (0, 1) THEN MIN(100, pb + 4 * st) ELSE MIN(100, pb / 2 + 4 * st) END, CASE WHEN m % 5 IN (0, 1) THEN MIN(100, pb + 5 * st) ELSE MIN(100, pb / 2 + 5 * st) END,
    CASE WHEN m % 5 IN (1, 2) THEN pb ELSE pb / 2 END, CASE WHEN m % 5 IN (1, 2) THEN MIN(100, pb + st) ELSE pb / 2 + st END, CASE WHEN m % 5 IN (1, 2) THEN MIN(100, pb + 2 * st) ELSE pb / 2 + 2 * st END, CASE WHEN m % 5 IN (1, 2) THEN MIN(100, pb + 3 * st) ELSE MIN(100, pb / 2 + 3 * st) END, CASE WHEN m % 5 IN (1, 2) THEN MIN(100, pb + 4 * st) ELSE MIN(100, pb / 2 + 4 * st) END, CASE WHEN m % 5 IN (1, 2) THEN MIN(100, pb + 5 * st) ELSE MIN(100, pb / 2 + 5 * st) END,
    CASE WHEN m % 5 IN (2, 3) THEN pb ELSE pb / 2 END, CASE WHEN m % 5 IN (2, 3) THEN MIN(100, pb + st) ELSE pb / 2 + st END, CASE WHEN m % 5 IN (2, 3) THEN MIN(100, pb + 2 * st) ELSE pb / 2 + 2 * st END, CASE WHEN m % 5 IN (2, 3) THEN MIN(100, pb + 3 * st) ELSE MIN(100, pb / 2 + 3 * st) END, CASE WHEN m % 5 IN (2, 3) THEN MIN(100, pb + 4 * st) ELSE MIN(100, pb / 2 + 4 * st) END, CASE WHEN m % 5 IN (2, 3) THEN MIN(100, pb + 5 * st) ELSE MIN(100, pb / 2 + 5 * st) END,
    CASE WHEN m % 5 IN (3, 4) THEN pb ELSE pb / 2 END, CASE WHEN m % 5 IN (3, 4) THEN MIN(100, pb + st) ELSE pb / 2 + st END, CASE WHEN m % 5 IN (3, 4) THEN MIN(100, pb + 2 * st) ELSE pb / 2 + 2 * st END, CASE WHEN m % 5 IN (3, 4) THEN MIN(100, pb + 3 * st) ELSE MIN(100, pb / 2 + 3 * st) END, CASE WHEN m % 5 IN (3, 4) THEN MIN(100, pb + 4 * st) ELSE MIN(100, pb / 2 + 4 * st) END, CASE WHEN m % 5 IN (3, 4) THEN MIN(100, pb + 5 * st) ELSE MIN(100, pb / 2 + 5 * st) END,
    CASE WHEN m % 5 IN (4, 0) THEN pb ELSE pb / 2 END, CASE WHEN m % 5 IN (4, 0) THEN MIN(100, pb + st) ELSE pb / 2 + st END, CASE WHEN m % 5 IN (4, 0) THEN MIN(100, pb + 2 * st) ELSE pb / 2 + 2 * st END, CASE WHEN m % 5 IN (4, 0) THEN MIN(100, pb + 3 * st) ELSE MIN(100, pb / 2 + 3 * st) END, CASE WHEN m % 5 IN (4, 0) THEN MIN(100, pb + 4 * st) ELSE MIN(100, pb / 2 + 4 * st) END, CASE WHEN m % 5 IN (4, 0) THEN MIN(100, pb + 5 * st) ELSE MIN(100, pb / 2 + 5 * st) END,
    CASE WHEN m <= 300 OR m > 401 THEN 1 ELSE 31 + (m - 301) END,
    CASE WHEN t >= 4 AND m % 10 = 0 AND m <= 401 THEN 1 ELSE 0 END,
    100 * t + (m % 5) * 10
FROM v;

WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 39)
INSERT INTO m_coach
SELECT i, 'コーチ' || i, i, CASE WHEN i <= 5 THEN 1 ELSE (i - 5) * 4 END, 100 * i, 'coach_' || i,
    CASE i % 3 WHEN 0 THEN NULL WHEN 1 THEN '厳しい' ELSE '優しい' END
FROM n;

WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 39)
INSERT INTO m_manager
SELECT i, 'マネージャー' || i, i, CASE WHEN i <= 5 THEN 1 ELSE (i - 5) * 4 END, 100 * i, 'manager_' || i,
    CASE i % 3 WHEN 0 THEN NULL WHEN 1 THEN 'しっかり者' ELSE 'おっとり' END
FROM n;

-- Skill values are percentages (100 = no change); one stat per skill is raised.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 39)
INSERT INTO m_coach_skill
SELECT i, 'コーチスキル' || i, 30, 100, 100, 100, 100 + (i % 5) * 5, 100 - (i % 4) * 10, 100 + (i % 3) * 10,
    CASE WHEN i % 13 = 0 THEN 110 ELSE 100 END, CASE WHEN i % 13 = 1 THEN 110 ELSE 100 END, CASE WHEN i % 13 = 2 THEN 110 ELSE 100 END,
    CASE WHEN i % 13 = 3 THEN 110 ELSE 100 END, CASE WHEN i % 13 = 4 THEN 110 ELSE 100 END, CASE WHEN i % 13 = 5 THEN 110 ELSE 100 END,
    CASE WHEN i % 13 = 6 THEN 110 ELSE 100 END, CASE WHEN i % 13 = 7 THEN 110 ELSE 100 END, CASE WHEN i % 13 = 8 THEN 110 ELSE 100 END,
    CASE WHEN i % 13 = 9 THEN 110 ELSE 100 END, CASE WHEN i % 13 = 10 THEN 110 ELSE 100 END, CASE WHEN i % 13 = 11 THEN 110 ELSE 100 END,
    CASE WHEN i % 13 = 12 THEN 110 ELSE 100 END,
    '試合で能力が上がることがある。'
FROM n;

WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 39)
INSERT INTO m_manager_skill
SELECT i, 30, 100, 100, 100, 100 + (i % 4) * 5, 100 - (i % 3) * 10, 100 + (i % 5) * 5,
    CASE WHEN (i + 6) % 13 = 0 THEN 110 ELSE 100 END, CASE WHEN (i + 6) % 13 = 1 THEN 110 ELSE 100 END, CASE WHEN (i + 6) % 13 = 2 THEN 110 ELSE 100 END,
    CASE WHEN (i + 6) % 13 = 3 THEN 110 ELSE 100 END, CASE WHEN (i + 6) % 13 = 4 THEN 110 ELSE 100 END, CASE WHEN (i + 6) % 13 = 5 THEN 110 ELSE 100 END,
    CASE WHEN (i + 6) % 13 = 6 THEN 110 ELSE 100 END, CASE WHEN (i + 6) % 13 = 7 THEN 110 ELSE 100 END, CASE WHEN (i + 6) % 13 = 8 THEN 110 ELSE 100 END,
    CASE WHEN (i + 6) % 13 = 9 THEN 110 ELSE 100 END, CASE WHEN (i + 6) % 13 = 10 THEN 110 ELSE 100 END, CASE WHEN (i + 6) % 13 = 11 THEN 110 ELSE 100 END,
    CASE WHEN (i + 6) % 13 = 12 THEN 110 ELSE 100 END,
    100 + (i % 3) * 10,
    '部員の調子を整えてくれる。'
FROM n;

-- Six drills, levels 1..20 (16 normally, 20 with bonuses). Drill stats as TrainingController
-- reads them: 1 meet/power/run, 2 throw/defence/controll, 3 power/run/stamina,
-- 4 meet/defence/breaking_ball, 5 throw/speed/stamina, 6 speed/controll/breaking_ball.
WITH RECURSIVE n(k) AS (SELECT 0 UNION ALL SELECT k + 1 FROM n WHERE k < 119),
d AS (SELECT k + 1 AS s, k / 20 + 1 AS id, k % 20 + 1 AS lv, 0.8 + (k % 20 + 1) / 10.0 AS g, 1 + (k % 20) / 7 AS dg FROM n)
INSERT INTO m_training
SELECT s, id, lv,
    CASE WHEN id IN (1, 4) THEN g ELSE 0 END, CASE WHEN id IN (1, 3) THEN g ELSE 0 END, CASE WHEN id IN (1, 3) THEN g ELSE 0 END,
    CASE WHEN id IN (2, 5) THEN g ELSE 0 END, CASE WHEN id IN (2, 4) THEN g ELSE 0 END, CASE WHEN id IN (5, 6) THEN g ELSE 0 END,
    CASE WHEN id IN (2, 6) THEN g ELSE 0 END, CASE WHEN id IN (3, 5) THEN g ELSE 0 END, CASE WHEN id IN (4, 6) THEN g ELSE 0 END,
    CASE WHEN id IN (1, 4) THEN dg ELSE 0 END, CASE WHEN id IN (1, 3) THEN dg ELSE 0 END, CASE WHEN id IN (1, 3) THEN dg ELSE 0 END,
    CASE WHEN id IN (2, 5) THEN dg ELSE 0 END, CASE WHEN id IN (2, 4) THEN dg ELSE 0 END, CASE WHEN id IN (5, 6) THEN dg ELSE 0 END,
    CASE WHEN id IN (2, 6) THEN dg ELSE 0 END, CASE WHEN id IN (3, 5) THEN dg ELSE 0 END, CASE WHEN id IN (4, 6) THEN dg ELSE 0 END
FROM d;

WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 16)
INSERT INTO m_title SELECT i, '称号' || i, '{SchoolName}高校が称号' || i || 'を手に入れた。' FROM n;

INSERT INTO m_dominant_arm VALUES
    (1, '右投右打', '特になし'),
    (2, '左投左打', '左投手は打たれにくい'),
    (3, '右投左打', '一塁に近く足が活きる');

WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 8)
INSERT INTO m_attribute
SELECT i, '派閥' || i, '同じ派閥が3人以上で能力アップ', 40, 100, 100, 100, 100, 100, 100,
    CASE WHEN i % 4 = 1 THEN 110 ELSE 100 END, CASE WHEN i % 4 = 2 THEN 110 ELSE 100 END, CASE WHEN i % 4 = 3 THEN 110 ELSE 100 END,
    CASE WHEN i % 4 = 0 THEN 110 ELSE 100 END, CASE WHEN i % 4 = 0 THEN 110 ELSE 100 END, CASE WHEN i % 4 = 1 THEN 105 ELSE 100 END,
    CASE WHEN i % 4 = 2 THEN 110 ELSE 100 END, CASE WHEN i % 4 = 3 THEN 110 ELSE 100 END, 100, 100, 100, 100, 100,
    i % 6, 'attribute_' || i
FROM n;

WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 5)
INSERT INTO m_harmony
SELECT i, 'コンビ' || i, '組み合わせた部員がそろうと能力アップ', 50, 100, 100, 100, 100, 100, 100,
    110, 110, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100,
    i % 6, 'harmony_' || i
FROM n;

-- Harmony h needs members 10h+1 and 10h+2 in the squad.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10)
INSERT INTO m_harmony2 SELECT (i + 1) / 2, 10 * ((i + 1) / 2) + 2 - i % 2 FROM n;

-- Group 1 good, group 2 bad; happen_percentage of each group sums to 1000.
INSERT INTO m_random_event VALUES
    (1, 1, 300, 20, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '{0}が居残りで素振りをしていた。' || char(10) || '' || char(10) || '{0}のバッティングが少し良くなった。'),
    (2, 1, 250, 30, 0, 0, 0, 0, 0, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, '{SchoolName}高校のグラウンドに差し入れが届いた。'),
    (3, 1, 200, 50, 0, 0, 0, 0, 0, 0, 0, 0, 2, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '{0}が投げ込みで手ごたえをつかんだ。'),
    (4, 1, 150, 10, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 1, 0, 0, 1, 0, 0, '{Area}の新聞に{0}の記事が載った。'),
    (5, 1, 100, 100, 0, 0, 0, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, '{0}が朝練に一番乗りした。' || char(10) || '' || char(10) || '部員たちのやる気が上がった。'),
    (6, 2, 400, 5, 0, 0, 0, -1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '{0}が寝坊して練習に遅れた。'),
    (7, 2, 300, 5, 0, 0, 0, 0, 0, -1, 0, 0, 0, 0, -1, 0, 0, 0, 0, 0, 0, 0, -1, 0, 0, 0, 0, 0, 0, '{0}が軽いけがをしてしまった。'),
    (8, 2, 200, 0, 0, 0, 0, 0, 0, 0, 0, -1, 0, -1, 0, 0, 0, 0, 0, 0, -1, 0, 0, 0, 0, 0, -1, 0, 0, '雨でグラウンドが使えなかった。'),
    (9, 2, 100, 0, 0, 0, 0, -1, -1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, -1, '{0}が試験勉強で練習を休んだ。');

-- Event teams 1..56 (one per match turn, in MatchTurnList order) then CPU teams 101..109.
-- Batting orders 1-9 fielders (order 9 is the starting pitcher, position 0), 10-12 pitchers,
-- 13-17 subs. serial_id runs densely across all teams.
WITH RECURSIVE tm(k) AS (SELECT 1 UNION ALL SELECT k + 1 FROM tm WHERE k < 65),
o(b) AS (SELECT 1 UNION ALL SELECT b + 1 FROM o WHERE b < 17),
x AS (
    SELECT (k - 1) * 17 + b AS s,
        CASE WHEN k <= 56 THEN k ELSE 100 + k - 56 END AS team,
        b,
        CASE WHEN k <= 56 THEN 20 + (k - 1) ELSE 15 + (k - 57) * 2 END + (k * 7 + b * 5) % 9 - 4 AS v,
        b BETWEEN 9 AND 12 AS isp,
        CASE b WHEN 1 THEN 7 WHEN 2 THEN 3 WHEN 3 THEN 5 WHEN 4 THEN 2 WHEN 5 THEN 4 WHEN 6 THEN 8 WHEN 7 THEN 6 WHEN 8 THEN 1 WHEN 9 THEN 0 WHEN 10 THEN 0 WHEN 11 THEN 0 WHEN 12 THEN 0 ELSE 10 END AS pos
    FROM tm, o)
INSERT INTO m_enemy_team
SELECT s, team, b, pos, 1 + b % 3, '選手' || team || '-' || b, 1 + b % 3,
    CASE WHEN isp THEN 80 ELSE 20 END, CASE WHEN pos = 1 THEN 80 ELSE 40 END, CASE WHEN pos = 2 THEN 80 ELSE 40 END,
    CASE WHEN pos = 3 THEN 80 ELSE 40 END, CASE WHEN pos = 4 THEN 80 ELSE 40 END, CASE WHEN pos = 5 THEN 80 ELSE 40 END,
    CASE WHEN pos IN (6, 7, 8) THEN 80 ELSE 40 END,
    CASE WHEN b <= 2 THEN 80 ELSE 50 END, CASE WHEN b BETWEEN 3 AND 5 THEN 80 ELSE 50 END, CASE WHEN b >= 6 THEN 80 ELSE 50 END,
    MIN(100, v), MIN(100, v + 2), MIN(100, v + 1), MIN(100, v), MIN(100, v + 1),
    MIN(170, CASE WHEN isp THEN 100 + v ELSE 90 + v END),
    MIN(100, CASE WHEN isp THEN v ELSE v / 2 END), MIN(100, CASE WHEN isp THEN v ELSE v / 2 END),
    MIN(100, CASE WHEN isp THEN v ELSE v / 3 END), MIN(100, CASE WHEN isp THEN v - 5 ELSE v / 3 END),
    MIN(100, v / 3), MIN(100, v / 3), MIN(100, v / 3),
    NULL, 'enemy_' || (1 + s % 20), NULL
FROM x;

WITH RECURSIVE n(k) AS (SELECT 1 UNION ALL SELECT k + 1 FROM n WHERE k < 56)
INSERT INTO m_enemy_team_detail
SELECT k, '{Area}第' || k || '高校', '第' || k,
    'うちの勝ちだ。また来なさい。', '{SchoolName}高校もなかなかだった。',
    '{SchoolName}高校にやられたよ。', '次は負けないぞ。',
    100 + k * 5, 60 + k * 3, 20 + k, 10
FROM n;

-- Events. condition: 0 on the turn after training, 1 if the match on judge_turn was won,
-- 5 if it was lost, 2 after a lost match, 3 after a won match, 4 on reaching the turn.
-- Turn 0 opening, 27/88 third-years leave, 62/123 new school year, 148 draft, 149 ending.
-- match_attribute: 1 rival, 2 spring final, 3 summer final (see Match.setLastScoreAchievement).
CREATE TEMP TABLE ev (happen_turn INTEGER, ord INTEGER, condition INTEGER, judge_turn INTEGER, match_attribute INTEGER, enemy_team_id INTEGER, message TEXT, picture_id TEXT);
CREATE TEMP TABLE mt (k INTEGER PRIMARY KEY, turn INTEGER, first_of_block INTEGER);
INSERT INTO mt VALUES
    (1, 14, 1), (2, 15, 0), (3, 16, 0), (4, 17, 0), (5, 18, 0), (6, 21, 0), (7, 22, 0), (8, 23, 0), (9, 24, 0), (10, 25, 0),
    (11, 29, 1), (12, 30, 0), (13, 31, 0), (14, 32, 0), (15, 33, 0), (16, 36, 0), (17, 37, 0), (18, 38, 0), (19, 57, 1), (20, 58, 0),
    (21, 59, 0), (22, 60, 0), (23, 61, 0), (24, 75, 1), (25, 76, 0), (26, 77, 0), (27, 78, 0), (28, 79, 0), (29, 82, 0), (30, 83, 0),
    (31, 84, 0), (32, 85, 0), (33, 86, 0), (34, 90, 1), (35, 91, 0), (36, 92, 0), (37, 93, 0), (38, 94, 0), (39, 97, 0), (40, 98, 0),
    (41, 99, 0), (42, 118, 1), (43, 119, 0), (44, 120, 0), (45, 121, 0), (46, 122, 0), (47, 136, 1), (48, 137, 0), (49, 138, 0), (50, 139, 0),
    (51, 140, 0), (52, 143, 0), (53, 144, 0), (54, 145, 0), (55, 146, 0), (56, 147, 0);
INSERT INTO ev
SELECT m.turn, 1,
    CASE WHEN m.first_of_block = 1 THEN 0 ELSE 1 END,
    CASE WHEN m.first_of_block = 1 THEN NULL ELSE (SELECT p.turn FROM mt p WHERE p.k = m.k - 1) END,
    CASE WHEN m.turn IN (25, 86, 147) THEN 3 WHEN m.turn IN (61, 122) THEN 2 WHEN m.turn IN (18, 79, 140) THEN 1 ELSE NULL END,
    m.k,
    '{Area}第' || m.k || '高校の監督「{SchoolName}高校さん、いい試合をしましょう。」',
    'enemy_leader_' || (1 + m.k % 9)
FROM mt m;
INSERT INTO ev SELECT turn, 2, 2, NULL, NULL, NULL, '試合に負けてしまった……。' || char(10) || '{SchoolName}高校の大会はここで終わりだ。', 'manager_1' FROM mt;
INSERT INTO ev SELECT turn, 3, 3, NULL, NULL, NULL, '優勝だ！{SchoolName}高校の名が{Area}中に広まった！', 'manager_1' FROM mt WHERE turn IN (25, 61, 86, 122, 147);
INSERT INTO ev VALUES
    (0, 1, 0, NULL, NULL, NULL, '{Area}の{SchoolName}高校野球部。部員はそろったが、まだまだ弱小だ。', 'coach_1'),
    (0, 2, 0, NULL, NULL, NULL, '監督として部員を鍛え、甲子園を目指そう！', 'coach_1'),
    (27, 1, 0, NULL, NULL, NULL, '夏が終わり、3年生が引退した。', 'coach_1'),
    (88, 1, 0, NULL, NULL, NULL, '夏が終わり、3年生が引退した。', 'coach_1'),
    (62, 1, 4, NULL, NULL, NULL, '新年度。学年が一つ上がり、新入生がやって来た。', 'coach_1'),
    (123, 1, 4, NULL, NULL, NULL, '新年度。学年が一つ上がり、新入生がやって来た。最後の一年だ。', 'coach_1'),
    (148, 1, 0, NULL, NULL, NULL, 'ドラフト会議の日がやって来た。', 'coach_1'),
    (148, 2, 0, NULL, NULL, NULL, '{0}が{1}位で指名された！', 'coach_1'),
    (149, 1, 0, NULL, NULL, NULL, '3年間おつかれさま。最終スコアは{0}、評価は{1}だった。', 'coach_1'),
    (149, 2, 0, NULL, NULL, NULL, 'ボーナスとして{2}ポイントとチケット{3}枚、{4}の練習レベル+{5}を手に入れた。', 'coach_1'),
    (149, 3, 0, NULL, NULL, NULL, '次の周回では体力の最大値が上がる。', 'coach_1');
INSERT INTO m_event
SELECT ROW_NUMBER() OVER (ORDER BY happen_turn, ord), happen_turn, condition, judge_turn, match_attribute, enemy_team_id, message, picture_id
FROM ev ORDER BY happen_turn, ord;
DROP TABLE ev;
DROP TABLE mt;

WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10)
INSERT INTO m_freshness SELECT i, 18 + 2 * i FROM n;

WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 9)
INSERT INTO m_round_bonus SELECT i, 1.0 + i / 10.0, 1.0 + i / 10.0, 1.0 + i / 10.0, 1.0 + i / 10.0, 1.0 + i / 10.0, 1.0 + i / 10.0 FROM n;

-- Each rate set (n..ur) sums to 100; DecideRare gives what is left after n..ssr to UR.
INSERT INTO m_lottery VALUES
    (1, 'ふつう', 60, 28, 9, 2, 1, 40, 35, 17, 6, 2, '#FFFFFF', '#000000'),
    (2, 'ちょいアツ', 55, 30, 11, 3, 1, 35, 35, 20, 7, 3, '#FFF0C0', '#000000'),
    (3, 'アツい', 50, 30, 14, 4, 2, 30, 35, 22, 9, 4, '#FFD080', '#000000'),
    (4, 'かなりアツい', 45, 30, 17, 5, 3, 25, 35, 24, 11, 5, '#FF9040', '#FFFFFF'),
    (5, '激アツ', 40, 30, 20, 6, 4, 20, 35, 25, 13, 7, '#FF3000', '#FFFFFF');

-- Row 1 is the first-member rate of campaign 0, row 31 its scout rate.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 40)
INSERT INTO m_lottery_rate
SELECT i,
    CASE WHEN i <= 30 THEN 70 - (i - 1) % 5 * 3 ELSE 60 - (i - 31) % 5 * 3 END,
    CASE WHEN i <= 30 THEN 25 ELSE 28 END,
    CASE WHEN i <= 30 THEN 5 + (i - 1) % 5 * 2 ELSE 9 + (i - 31) % 5 * 2 END,
    CASE WHEN i <= 30 THEN (i - 1) % 5 ELSE 2 + (i - 31) % 5 END,
    CASE WHEN i <= 30 THEN 0 ELSE 1 END
FROM n;

INSERT INTO m_campaign VALUES
    (0, 1, 1, 31, '1周目は基本の確率でスカウトできます。'),
    (1, 2, 2, 32, '2周目はレアな部員が少し出やすくなります。'),
    (2, 3, 3, 33, '3周目はさらにレアな部員が出やすくなります。'),
    (4, 4, 4, 34, '5周目以降はとてもレアな部員が出やすくなります。');

INSERT INTO m_clubroom_item VALUES
    (1, 'item_ball', 64, 64, 'se_click', 0.5, 60, 5.0, 10, NULL, NULL),
    (2, 'item_drink', 64, 64, 'se_click', 0.3, NULL, 5.0, NULL, 1, NULL);

-- One row per turn 1..149. Years: 1-61, 62-122, 123-149; a turn is about a week from April.
WITH RECURSIVE n(t) AS (SELECT 1 UNION ALL SELECT t + 1 FROM n WHERE t < 149),
c AS (
    SELECT t,
        CASE WHEN t <= 61 THEN 1 WHEN t <= 122 THEN 2 ELSE 3 END AS y,
        CASE WHEN t <= 61 THEN t - 1 WHEN t <= 122 THEN t - 62 ELSE t - 123 END AS w
    FROM n),
d AS (SELECT t, y, (3 + w * 12 / 61) % 12 + 1 AS mo, (w * 12 % 61) * 4 / 61 + 1 AS wk FROM c)
INSERT INTO m_event_calendar
SELECT t, y, mo, wk, NULL, NULL, y || '年目 ' || mo || '月 第' || wk || '週' FROM d;

-- Points for the 1st..4th limit break, one row per stat in StatusType order Meet..Shoot.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 13)
INSERT INTO m_limit_break_point SELECT i, 100, 200, 400, 800 FROM n;

-- Points to raise a position aptitude at each rank, Pitcher..Outfielder.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 7)
INSERT INTO m_defense_levelup_point SELECT i, 20, 40, 60, 100, 150, 200, 300 FROM n;

INSERT INTO m_tips VALUES
    (1, '練習', '練習レベルが高いほど能力が大きく上がります。', 0),
    (2, '試合', '試合に勝つとポイントがもらえます。', 0),
    (3, 'スカウト', 'チケットで新しい部員をスカウトできます。', 0),
    (4, '限界突破', 'ポイントを使うと能力の上限を突破できます。', 0),
    (5, 'くさりかけ', 'くさりかけの部員は回復させましょう。', 0),
    (6, '周回', '周回を重ねるとボーナスが増えます。', 1),
    (7, 'キャンペーン', 'キャンペーン中はレアな部員が出やすくなります。', 1),
    (8, 'マイチーム', 'ドラフトされた部員はマイチームに加わります。', 2);

INSERT INTO m_tutorial VALUES
    (1, 1, 'はじめに', 'tutorial_1', 1),
    (2, 1, 'メイン画面', 'tutorial_2', 1),
    (3, 2, '練習', 'tutorial_3', 2),
    (4, 3, 'イベント', 'tutorial_4', 3),
    (5, 4, 'スカウト', 'tutorial_5', 5),
    (6, 5, '限界突破', 'tutorial_6', 8),
    (7, 6, '試合', 'tutorial_7', 14),
    (8, 6, '相手チーム', 'tutorial_8', 14),
    (9, 7, '引退', 'tutorial_9', 28),
    (10, 8, '新年度', 'tutorial_10', 62),
    (11, 9, 'ドラフト', 'tutorial_11', 148);

-- Newspaper headline by result (1 win, 0 loss), loser-score band (point 0..4) and margin; for
-- each pair the bigger margin comes first so it wins over the margin-1 row.
-- enemy_team_comment_id: 1/2 the opponent won, 3/4 the opponent lost.
WITH RECURSIVE r(res) AS (SELECT 0 UNION ALL SELECT res + 1 FROM r WHERE res < 1),
p(pt) AS (SELECT 0 UNION ALL SELECT pt + 1 FROM p WHERE pt < 4),
g(big) AS (SELECT 1 UNION ALL SELECT big - 1 FROM g WHERE big > 0),
x AS (SELECT res, pt, big FROM r, p, g)
INSERT INTO m_match_result
SELECT ROW_NUMBER() OVER (ORDER BY res DESC, pt, big DESC), res, CASE WHEN big = 1 THEN 5 ELSE 1 END, pt,
    CASE WHEN res = 1 THEN (CASE WHEN big = 1 THEN '{SchoolName}高校、大差で快勝！' ELSE '{SchoolName}高校、接戦を制す！' END)
        ELSE (CASE WHEN big = 1 THEN '{SchoolName}高校、大差で敗れる' ELSE '{SchoolName}高校、惜しくも敗れる' END) END,
    CASE WHEN res = 1 THEN '{SchoolName}高校が勝利' ELSE '{SchoolName}高校は敗退' END,
    CASE WHEN res = 1 THEN '{Area}に{SchoolName}高校あり' ELSE '{SchoolName}高校、次に期待' END,
    CASE WHEN res = 1 THEN '{SchoolName}高校の打線が爆発' ELSE '{SchoolName}高校の打線が沈黙' END,
    CASE WHEN res = 1 THEN '{SchoolName}高校、見事な勝利' ELSE '{SchoolName}高校、涙の敗戦' END,
    CASE WHEN res = 1 THEN 3 + big ELSE 1 + big END
FROM x;

INSERT INTO m_cpu_team_detail VALUES
    (101, '練習試合A高校', 'A高', '初心者向けの相手です。', 'まだまだだね。', 'また来てね。', 'やられたよ。', '強くなったね。', 'cpu_leader_1'),
    (102, '練習試合B高校', 'B高', '少し手ごわい相手です。', 'まだまだだね。', 'また来てね。', 'やられたよ。', '強くなったね。', 'cpu_leader_2'),
    (103, '練習試合C高校', 'C高', 'バランスのよいチームです。', 'まだまだだね。', 'また来てね。', 'やられたよ。', '強くなったね。', 'cpu_leader_3'),
    (104, '練習試合D高校', 'D高', '打撃が自慢のチームです。', 'まだまだだね。', 'また来てね。', 'やられたよ。', '強くなったね。', 'cpu_leader_4'),
    (105, '練習試合E高校', 'E高', '勝つとごほうびがあります。', 'まだまだだね。', 'また来てね。', 'やられたよ。', '強くなったね。', 'cpu_leader_5'),
    (106, '練習試合F高校', 'F高', '守備が堅いチームです。', 'まだまだだね。', 'また来てね。', 'やられたよ。', '強くなったね。', 'cpu_leader_6'),
    (107, '練習試合G高校', 'G高', '投手陣が強力です。', 'まだまだだね。', 'また来てね。', 'やられたよ。', '強くなったね。', 'cpu_leader_7'),
    (108, '練習試合H高校', 'H高', '全国レベルのチームです。', 'まだまだだね。', 'また来てね。', 'やられたよ。', '強くなったね。', 'cpu_leader_8'),
    (109, '練習試合I高校', 'I高', '最強のチームです。勝つとごほうびがあります。', 'まだまだだね。', 'また来てね。', 'やられたよ。', '強くなったね。', 'cpu_leader_9');

-- Runs in a half-inning by damage (attack / defence): the first row whose damage is above the
-- value is used; weights "0".."9" are percent and sum to 100. The last row catches everything.
INSERT INTO m_match_score VALUES
    (1, 0.5, 95, 5, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (2, 0.8, 85, 12, 3, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (3, 1.0, 72, 18, 7, 3, NULL, NULL, NULL, NULL, NULL, NULL),
    (4, 1.2, 62, 22, 10, 4, 2, NULL, NULL, NULL, NULL, NULL),
    (5, 1.5, 50, 25, 13, 7, 3, 2, NULL, NULL, NULL, NULL),
    (6, 2.0, 38, 27, 17, 10, 5, 2, 1, NULL, NULL, NULL),
    (7, 3.0, 25, 25, 20, 13, 8, 5, 2, 1, 1, NULL),
    (8, 1000000000.0, 15, 20, 20, 15, 12, 8, 5, 3, 1, 1);

WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10)
INSERT INTO m_manager_message
SELECT i, '｛マネージャー名｝「監督、差し入れを持ってきました！(' || i || ')」',
    '｛マネージャー名｝「みんなで食べましょう！」', '部員たちのやる気が上がった。',
    '｛マネージャー名｝「また今度にしますね。」'
FROM n;

-- serial_id 0 is the "not chosen" placeholder. Values are percent (100 = no change); members
-- from the player's prefecture get one stat raised in a match.
INSERT INTO m_prefecture (serial_id, name, meet, power, run, throw, defensive, speed, control, stamina, slider, curve, fork, sinker, shoot)
VALUES (0, '未選択', 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100);
CREATE TEMP TABLE pn (i INTEGER PRIMARY KEY, name TEXT);
INSERT INTO pn VALUES (1, '北海道'), (2, '青森'), (3, '岩手'), (4, '宮城'), (5, '秋田'), (6, '山形'), (7, '福島'), (8, '茨城'),
    (9, '栃木'), (10, '群馬'), (11, '埼玉'), (12, '千葉'), (13, '東京'), (14, '神奈川'), (15, '新潟'), (16, '富山'), (17, '石川'),
    (18, '福井'), (19, '山梨'), (20, '長野'), (21, '岐阜'), (22, '静岡'), (23, '愛知'), (24, '三重'), (25, '滋賀'), (26, '京都'),
    (27, '大阪'), (28, '兵庫'), (29, '奈良'), (30, '和歌山'), (31, '鳥取'), (32, '島根'), (33, '岡山'), (34, '広島'), (35, '山口'),
    (36, '徳島'), (37, '香川'), (38, '愛媛'), (39, '高知'), (40, '福岡'), (41, '佐賀'), (42, '長崎'), (43, '熊本'), (44, '大分'),
    (45, '宮崎'), (46, '鹿児島'), (47, '沖縄');
INSERT INTO m_prefecture
SELECT i, name,
    CASE WHEN (i - 1) % 13 = 0 THEN 110 ELSE 100 END, CASE WHEN (i - 1) % 13 = 1 THEN 110 ELSE 100 END, CASE WHEN (i - 1) % 13 = 2 THEN 110 ELSE 100 END,
    CASE WHEN (i - 1) % 13 = 3 THEN 110 ELSE 100 END, CASE WHEN (i - 1) % 13 = 4 THEN 110 ELSE 100 END, CASE WHEN (i - 1) % 13 = 5 THEN 105 ELSE 100 END,
    CASE WHEN (i - 1) % 13 = 6 THEN 110 ELSE 100 END, CASE WHEN (i - 1) % 13 = 7 THEN 110 ELSE 100 END, CASE WHEN (i - 1) % 13 = 8 THEN 110 ELSE 100 END,
    CASE WHEN (i - 1) % 13 = 9 THEN 110 ELSE 100 END, CASE WHEN (i - 1) % 13 = 10 THEN 110 ELSE 100 END, CASE WHEN (i - 1) % 13 = 11 THEN 110 ELSE 100 END,
    CASE WHEN (i - 1) % 13 = 12 THEN 110 ELSE 100 END
FROM pn;
DROP TABLE pn;

INSERT INTO m_member_skill VALUES
    (1, '好打者', 50, 1, 5, 0, 0),
    (2, 'チャンス○', 40, 2, 6, 0, 0),
    (3, '守備職人', 50, 0, 0, 1, 5),
    (4, '鉄壁', 40, 0, 0, 2, 6),
    (5, '勝負強さ', 30, 3, 8, 0, 0),
    (6, 'ムード○', 60, 1, 3, 1, 3),
    (7, '強心臓', 30, 0, 0, 3, 8),
    (8, '積極打法', 50, 2, 4, 0, 0),
    (9, '牽制○', 50, 0, 0, 2, 4),
    (10, 'キャプテン', 40, 2, 5, 2, 5);

-- Every seventh member has one skill.
WITH RECURSIVE n(i) AS (SELECT 7 UNION ALL SELECT i + 7 FROM n WHERE i + 7 <= 423)
INSERT INTO m_member_skill2 SELECT i, 1 + (i / 7) % 10 FROM n;

COMMIT;
