-- Sample ERP rows for the PBS dialogs (pbs, selectpbs, selectmaterial) and example/sample-map.xml:
-- project P100 with its top material TOP-100; in the PBS the pump PMP-001 (place A-01) with its
-- motor MTR-001 (place A-01-M) and the valve VLV-001 (A-02); the map XML adds the non-standard tank
-- built on TNK-001. TNK-002 is a further material to add through 增加设备.
-- Load with: sqlite3 db/erp/erp.db < example/sample-erp.sql
INSERT INTO CUX_CAD_PROJECTS_V (PROJECT_ID, PROJECT_NUMBER, NAME, LONG_NAME) VALUES (1, 'P100', 'Demo plant', 'Demo plant, unit 1');
INSERT INTO CUX_CAD_PROJECT_PBS_V (PROJECT_ID, PROJECT_NUMBER, ASSEMBLY_ITEM_ID, ASSEMBLY_ITEM_GUID, STRUCTURE_TYPE_NAME, STRUCT_NAME)
  VALUES (1, 'P100', 1000, 'G-TOP', 'PBS', 'P100-PBS');
INSERT INTO CUX_CAD_ITEM_CATALOG_GROUPS_V (ITEM_CATALOG_GROUP_ID, CATALOG_CATEGORY, PARENT_CATALOG_GROUP_ID) VALUES
  (1, 'Equipment', NULL), (10, 'Plants', NULL), (20, 'Pumps', 1), (30, 'Vessels', 1), (40, 'Valves', 1);
INSERT INTO CUX_CAD_ITEMS_V (INVENTORY_ITEM_ID, ITEM_NUMBER, DESCRIPTION, PRIMARY_UNIT_OF_MEASURE, ITEM_TYPE, ITEM_CATALOG_GROUP_ID, CATALOG_CATEGORY, ITEM_CATEGORY, GUID, ITEM_VERSION, LAST_UPDATE_DATE) VALUES
  (1000, 'TOP-100', 'Plant unit 1', 'SET', '装置', 10, 'Plants', 'Plants', 'G-TOP', '1', '2024-01-10 08:00:00'),
  (1001, 'PMP-001', 'Feed pump', 'EA', '标准设备', 20, 'Pumps', 'Pumps', 'G-PUMP', '1', '2024-01-10 08:00:00'),
  (1002, 'TNK-001', 'Buffer tank', 'EA', '非标设备', 30, 'Vessels', 'Vessels', 'G-TANK', '1', '2024-01-10 08:00:00'),
  (1003, 'MTR-001', 'Motor 15 kW', 'EA', '标准设备', 20, 'Pumps', 'Pumps', 'G-MOTOR', '1', '2024-01-10 08:00:00'),
  (1004, 'VLV-001', 'Gate valve DN50', 'EA', '阀门', 40, 'Valves', 'Valves', 'G-VALVE', '1', '2024-01-10 08:00:00'),
  (1005, 'TNK-002', 'Storage tank', 'EA', '非标设备', 30, 'Vessels', 'Vessels', 'G-TANK2', '1', '2024-01-10 08:00:00');
INSERT INTO CUX_CAD_PBS_STRUCTURES_V (GUID, PARENT_ITEM_GUID, COMPONENT_ITEM_GUID, COMPONENT_ITEM_ID, STRUCTURE_TYPE_NAME, STRUCT_NAME, COMPONENT_QUANTITY, PBS_PLACE_NUMBER, DEPARTMENT_CODE) VALUES
  ('N-PUMP', 'G-TOP', 'G-PUMP', 1001, 'PBS', 'P100-PBS', 2, 'A-01', 'D1'),
  ('N-MOTOR', 'G-PUMP', 'G-MOTOR', 1003, 'PBS', 'P100-PBS', 1, 'A-01-M', 'D1'),
  ('N-VALVE', 'G-TOP', 'G-VALVE', 1004, 'PBS', 'P100-PBS', 4, 'A-02', 'D1');
INSERT INTO CUX_CAD_ITEM_ATTRIBUTES_V (ATTRIBUTE_GROUP_ID_GUI, USER_ATTRIBUTE_ID, SEQUENCE_GUI, ATTRIBUTE_NAME, USER_ATTRIBUTE_NAME_GUI, DATA_TYPE) VALUES
  (7, 71, 1, 'VOLUME', 'Volume m3', 'NUMBER'), (7, 72, 2, 'MATERIAL', 'Material', 'CHAR'), (8, 81, 1, 'FLOW', 'Flow m3/h', 'NUMBER');
INSERT INTO CUX_CAD_ITEM_ATTR_VALUES_V (INVENTORY_ITEM_ID, ITEM_CATALOG_GROUP_ID, GUID, ATTRIBUTE_GROUP_ID, USER_GROUP_NAME, USER_ATTRIBUTE_ID, ATTRIBUTE_NAME, USER_ATTRIBUTE_NAME, USER_ATTRIBUTE_VALUE) VALUES
  (1002, 30, 'G-TANK', 7, 'Design', 71, 'VOLUME', 'Volume m3', '5'), (1002, 30, 'G-TANK', 7, 'Design', 72, 'MATERIAL', 'Material', 'Q235'),
  (1005, 30, 'G-TANK2', 7, 'Design', 71, 'VOLUME', 'Volume m3', '20'), (1005, 30, 'G-TANK2', 7, 'Design', 72, 'MATERIAL', 'Material', 'S30408'),
  (1001, 20, 'G-PUMP', 8, 'Performance', 81, 'FLOW', 'Flow m3/h', '12');
