-- Seed of test3.db: dbAccess.OpenDB runs this text once, when the database file does not exist yet.

-- Worlds. name: the world number; lock: 1 open, 0 locked; star: compared by OpenLargePass with
-- three per minor level; level: read by no world row (setWay updates this table by level number).
CREATE TABLE level (name INTEGER, lock INTEGER, star INTEGER, level INTEGER);
INSERT INTO level (name, lock, star) VALUES
(-1, 1, 0),
(1, 1, 0),
(2, 0, 0),
(3, 0, 0);

-- Minor levels. level: the number; name: Chinese_English title; majorhurdles: the world;
-- lock: 0 locked, 1 open, 2 passed, 3 skipped. 1-60 are the main world, 61-70 the Christmas world (-1).
CREATE TABLE minorlevel (level INTEGER, name TEXT, majorhurdles INTEGER, lock INTEGER);
INSERT INTO minorlevel VALUES
(1, '起点_Start', 1, 1),
(2, '热身_Warm-up', 1, 0),
(3, '初试_First Try', 1, 0),
(4, '转弯_Turn', 1, 0),
(5, '摇摆_Swing', 1, 0),
(6, '跳跃_Jump', 1, 0),
(7, '平衡_Balance', 1, 0),
(8, '节奏_Rhythm', 1, 0),
(9, '耐心_Patience', 1, 0),
(10, '小心_Careful', 1, 0),
(11, '捷径_Shortcut', 1, 0),
(12, '绕路_Detour', 1, 0),
(13, '高处_High Ground', 1, 0),
(14, '低处_Low Ground', 1, 0),
(15, '窄路_Narrow Path', 1, 0),
(16, '岔路_Fork', 1, 0),
(17, '回环_Loop', 1, 0),
(18, '弹起_Bounce', 1, 0),
(19, '落点_Landing', 1, 0),
(20, '顺风_Tailwind', 1, 0),
(21, '逆风_Headwind', 1, 0),
(22, '惯性_Momentum', 1, 0),
(23, '时机_Timing', 1, 0),
(24, '坡道_Slope', 1, 0),
(25, '台阶_Steps', 1, 0),
(26, '缝隙_Gap', 1, 0),
(27, '拐角_Corner', 1, 0),
(28, '小桥_Bridge', 1, 0),
(29, '隧道_Tunnel', 1, 0),
(30, '半程_Halfway', 1, 0),
(31, '迷宫_Maze', 1, 0),
(32, '回声_Echo', 1, 0),
(33, '云端_Clouds', 1, 0),
(34, '山谷_Valley', 1, 0),
(35, '河岸_Riverbank', 1, 0),
(36, '林间_Woods', 1, 0),
(37, '草地_Meadow', 1, 0),
(38, '沙丘_Dunes', 1, 0),
(39, '岩石_Rocks', 1, 0),
(40, '溪流_Stream', 1, 0),
(41, '湖畔_Lakeside', 1, 0),
(42, '峡谷_Canyon', 1, 0),
(43, '高原_Plateau', 1, 0),
(44, '海湾_Bay', 1, 0),
(45, '小岛_Island', 1, 0),
(46, '晨雾_Mist', 1, 0),
(47, '冰面_Ice', 1, 0),
(48, '夜色_Night', 1, 0),
(49, '黎明_Dawn', 1, 0),
(50, '正午_Noon', 1, 0),
(51, '黄昏_Dusk', 1, 0),
(52, '星空_Stars', 1, 0),
(53, '远方_Far Away', 1, 0),
(54, '长路_Long Road', 1, 0),
(55, '山顶_Summit', 1, 0),
(56, '险关_Hard Pass', 1, 0),
(57, '加速_Speed Up', 1, 0),
(58, '冲刺_Sprint', 1, 0),
(59, '终点前_Almost There', 1, 0),
(60, '终点_Finish', 1, 0),
(61, '圣诞1_Christmas 1', -1, 1),
(62, '圣诞2_Christmas 2', -1, 0),
(63, '圣诞3_Christmas 3', -1, 0),
(64, '圣诞4_Christmas 4', -1, 0),
(65, '圣诞5_Christmas 5', -1, 0),
(66, '圣诞6_Christmas 6', -1, 0),
(67, '圣诞7_Christmas 7', -1, 0),
(68, '圣诞8_Christmas 8', -1, 0),
(69, '圣诞9_Christmas 9', -1, 0),
(70, '圣诞10_Christmas 10', -1, 0);

-- Handbook entries, ids -1 to 32 in this order. state: 0 locked, 1 unlocked, 2 found; gold: paid once when found;
-- picture: under picture/mainInterface/illustratedHandbook; remark: read by no script.
CREATE TABLE illustratedHandbook (id INTEGER, remark TEXT, picture TEXT, chinese TEXT, state INTEGER, gold INTEGER, english TEXT, text TEXT);
INSERT INTO illustratedHandbook VALUES
(-1, '', 'handbook_-1', '新手奖励', 0, 100, 'Starter Reward', '新手教程的奖励 / The tutorial reward'),
(0, '', 'handbook_0', '收藏0', 0, 10, 'Collectible 0', '关卡中的收藏 / Found in a level'),
(1, '', 'handbook_1', '收藏1', 0, 10, 'Collectible 1', '关卡中的收藏 / Found in a level'),
(2, '', 'handbook_2', '收藏2', 0, 10, 'Collectible 2', '关卡中的收藏 / Found in a level'),
(3, '', 'handbook_3', '收藏3', 0, 10, 'Collectible 3', '关卡中的收藏 / Found in a level'),
(4, '', 'handbook_4', '收藏4', 0, 10, 'Collectible 4', '关卡中的收藏 / Found in a level'),
(5, '', 'handbook_5', '收藏5', 0, 10, 'Collectible 5', '关卡中的收藏 / Found in a level'),
(6, '', 'handbook_6', '收藏6', 0, 10, 'Collectible 6', '关卡中的收藏 / Found in a level'),
(7, '', 'handbook_7', '收藏7', 0, 10, 'Collectible 7', '关卡中的收藏 / Found in a level'),
(8, '', 'handbook_8', '收藏8', 0, 10, 'Collectible 8', '关卡中的收藏 / Found in a level'),
(9, '', 'handbook_9', '收藏9', 0, 10, 'Collectible 9', '关卡中的收藏 / Found in a level'),
(10, '', 'handbook_10', '收藏10', 0, 10, 'Collectible 10', '关卡中的收藏 / Found in a level'),
(11, '', 'handbook_11', '收藏11', 0, 10, 'Collectible 11', '关卡中的收藏 / Found in a level'),
(12, '', 'handbook_12', '收藏12', 0, 10, 'Collectible 12', '关卡中的收藏 / Found in a level'),
(13, '', 'handbook_13', '收藏13', 0, 10, 'Collectible 13', '关卡中的收藏 / Found in a level'),
(14, '', 'handbook_14', '收藏14', 0, 10, 'Collectible 14', '关卡中的收藏 / Found in a level'),
(15, '', 'handbook_15', '收藏15', 0, 10, 'Collectible 15', '关卡中的收藏 / Found in a level'),
(16, '', 'handbook_16', '收藏16', 0, 10, 'Collectible 16', '关卡中的收藏 / Found in a level'),
(17, '', 'handbook_17', '收藏17', 0, 10, 'Collectible 17', '关卡中的收藏 / Found in a level'),
(18, '', 'handbook_18', '收藏18', 0, 10, 'Collectible 18', '关卡中的收藏 / Found in a level'),
(19, '', 'handbook_19', '收藏19', 0, 10, 'Collectible 19', '关卡中的收藏 / Found in a level'),
(20, '', 'handbook_20', '收藏20', 0, 10, 'Collectible 20', '关卡中的收藏 / Found in a level'),
(21, '', 'handbook_21', '收藏21', 0, 10, 'Collectible 21', '关卡中的收藏 / Found in a level'),
(22, '', 'handbook_22', '收藏22', 0, 10, 'Collectible 22', '关卡中的收藏 / Found in a level'),
(23, '', 'handbook_23', '收藏23', 0, 10, 'Collectible 23', '关卡中的收藏 / Found in a level'),
(24, '', 'handbook_24', '收藏24', 0, 10, 'Collectible 24', '关卡中的收藏 / Found in a level'),
(25, '', 'handbook_25', '收藏25', 0, 10, 'Collectible 25', '关卡中的收藏 / Found in a level'),
(26, '', 'handbook_26', '收藏26', 0, 10, 'Collectible 26', '关卡中的收藏 / Found in a level'),
(27, '', 'handbook_27', '收藏27', 0, 10, 'Collectible 27', '关卡中的收藏 / Found in a level'),
(28, '', 'handbook_28', '收藏28', 0, 10, 'Collectible 28', '关卡中的收藏 / Found in a level'),
(29, '', 'handbook_29', '收藏29', 0, 10, 'Collectible 29', '关卡中的收藏 / Found in a level'),
(30, '', 'handbook_30', '收藏30', 0, 10, 'Collectible 30', '关卡中的收藏 / Found in a level'),
(31, '', 'handbook_31', '收藏31', 0, 10, 'Collectible 31', '关卡中的收藏 / Found in a level'),
(32, '', 'handbook_32', '收藏32', 0, 10, 'Collectible 32', '关卡中的收藏 / Found in a level');

-- Shop items. activated: 2 owned, 0 not; type: 1 hand, 2 meat, 3 person; number: the item's place in its
-- kind, stored in the profile; picture: under picture/picture; remark: read by no script.
-- Id 2 is the item the tutorial gives (Integrated).
CREATE TABLE publicmaterials (id INTEGER, name TEXT, remark TEXT, activated INTEGER, price INTEGER, picture TEXT, type INTEGER, number INTEGER);
INSERT INTO publicmaterials VALUES
(1, '手 Hand 1', '', 2, 0, 'hand_0', 1, 0),
(2, '手 Hand 2', '', 0, 100, 'hand_1', 1, 1),
(3, '肉 Meat 1', '', 2, 0, 'meat_0', 2, 0),
(4, '肉 Meat 2', '', 0, 100, 'meat_1', 2, 1),
(5, '人 Person 1', '', 2, 0, 'person_0', 3, 0),
(6, '人 Person 2', '', 0, 100, 'person_1', 3, 1);

-- The database check button (test5sqlite) inserts here.
CREATE TABLE test (id INTEGER, name TEXT);
