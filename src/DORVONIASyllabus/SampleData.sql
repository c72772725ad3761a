-- Sample data for the start and the tests: a dean (right 35, 2), a head of department with two
-- faculty members, a faculty member of another department, academic years, theory (T) and lab (P) subjects.
USE MELSARIXCampus;
INSERT INTO Department VALUES (10, 'Computer Engineering'), (20, 'Mechanical Engineering');
INSERT INTO Employee VALUES (1001, 'Dean Asha Rao', NULL, 0), (2001, 'Head Vikram Shah', 10, 1), (3001, 'Meera Joshi', 10, 0),
  (3002, 'Rahul Desai', 10, 0), (4001, 'Kiran Patel', 20, 0);
INSERT INTO EmpUserRights VALUES (1001, 35, 2);
INSERT INTO AcademicYearMaster VALUES ('2026', 1), ('2025', 1);
INSERT INTO Stream VALUES (1, 'B.Tech Computer'), (2, 'B.Tech Mechanical');
INSERT INTO Subject VALUES (301, 'Data Structures'), (302, 'Operating Systems'), (401, 'Thermodynamics');
INSERT INTO EmpWiseSubject VALUES (1, 3001, 1, 3, 1, 301, 'T', '2026', 1), (2, 3001, 1, 3, 1, 301, 'P', '2026', 1),
  (3, 3002, 1, 5, 2, 302, 'T', '2026', 1), (4, 2001, 1, 5, 2, 302, 'P', '2026', 1), (5, 4001, 2, 3, 3, 401, 'T', '2026', 1),
  (6, 3001, 1, 5, 2, 302, 'T', '2025', 0), (7, 2001, 1, 3, 1, 301, 'P', '2026', 1);
INSERT INTO SyllabusModule VALUES (11, 301, 'T', 1, 'Arrays and Lists'), (12, 301, 'T', 2, 'Trees'), (13, 301, 'P', 1, 'Linked List Lab'),
  (21, 302, 'T', 1, 'Processes'), (22, 302, 'P', 1, 'Scheduling Lab'), (31, 401, 'T', 1, 'Laws of Thermodynamics');
INSERT INTO SyllabusTopic VALUES (111, 11, 'Arrays'), (112, 11, 'Linked Lists'), (121, 12, 'Binary Trees'), (131, 13, 'Singly Linked List'),
  (132, 13, 'Doubly Linked List'), (211, 21, 'Process States'), (221, 22, 'Round Robin'), (311, 31, 'First Law');
INSERT INTO FacultyWiseModuleTopicDatePlanning (EmpCode, ModuleTopicId, StreamId, ClassId, SemesterId, AcademicYear, PlanningDate, Remarks, LabBatch,
  VerifyStatus, VerifiedBy, VerifiedRemarks) VALUES
  (3001, 111, 1, 1, 3, '2026', '2026-07-06', 'Introduction', '', NULL, NULL, NULL),
  (3001, 112, 1, 1, 3, '2026', '2026-07-13', 'Verified plan', '', 'A', 2001, 'Fine'),
  (3001, 132, 1, 1, 3, '2026', '2026-07-20', 'Second lab', 'B1', NULL, NULL, NULL),
  (3002, 211, 1, 2, 5, '2026', '2026-07-08', 'Process model', '', NULL, NULL, NULL);
INSERT INTO SubjectChapterQuestionType VALUES (1, 'Short Answer', 3), (2, 'Long Answer', 1);
INSERT INTO SubjectChapterQuestionAnswer (ModuleId, AcademicYear, StreamId, SemesterId, ClassId, SubjectId, SubjectChapterQuestionTypeId,
  QuestionTitle, QuestionDescription, AnswerDescription, EmpCode) VALUES
  (11, '2026', 1, 3, 1, 301, 2, 'Explain dynamic arrays', 'Describe how a dynamic array grows.', 'It doubles its capacity.', 3001),
  (12, '2026', 1, 3, 1, 301, 1, 'Define a binary tree', 'What is a binary tree?', 'Each node has at most two children.', 3001);
INSERT INTO ExamType VALUES (1, 'Mid Semester 1', 1), (2, 'Mid Semester 2', 1);
INSERT INTO ExamPaperDetail VALUES (1, '2026', 1, 3, 1, 1, 301, '~/ExamPapers/DS-MID1-Question.pdf', '~/ExamPapers/DS-MID1-Answer.pdf'),
  (2, '2026', 1, 3, 1, 2, 301, '', '');
INSERT INTO DocumentTypeMaster VALUES (1, 'Lecture Notes'), (2, 'Assignments'), (88, 'Lab Documents'), (99, 'Chapter Wise Documents');
INSERT INTO AcademicDocument (DocumentTypeID, DocumentType, StreamId, SemesterId, SubjectId, AcademicYear, LectureType, EmpCode, FileName, Description) VALUES
  (1, 'A', 1, 3, 301, '2026', 'T', 3001, 'DS-Unit1-Notes.pdf', 'Unit 1 notes'),
  (1, 'A', 1, 3, 301, '2026', 'T', 3001, 'DS-Unit2-Notes.pdf', 'Unit 2 notes'),
  (99, 'C', 1, 3, 301, '2025', 'T', 3001, 'DS-Chapter1.pdf', 'Chapter 1 slides'),
  (88, 'L', 1, 3, 301, YEAR(CURDATE()), 'P', 3001, 'DS-Lab1.pdf', 'Lab 1 manual');
