-- Initial data (PostgreSQL), run once after schema.sql on an empty database (./start db, .ci/run):
-- the first administrator, the automation user the crons write history as, the menu and the settings
-- whose code defaults do not fit this machine.
SET search_path = dbo, public;

-- A service unit (with its city and region) for the administrator.
INSERT INTO dbo.regiao (id, nome) VALUES (1, 'Sede');
INSERT INTO dbo.cidade (id, nome, uf) VALUES (1, 'Brasília', 'DF');
INSERT INTO dbo.unidadeatendimento (id, idcidade, idregiao, nome, numero) VALUES (1, 1, 1, 'Unidade Sede', '0001');

-- Users: "admin" signs in through the WSO2 sign-in (Login = the token's sub); a collaborator marked
-- Administrador sees every menu and needs no profile. "automacao" (inactive, so no sign-in) is the
-- author of what the crons and imports do (setting IdUsuarioDaAutomacao).
INSERT INTO dbo.usuario (id, nome, login, email, ativo, datadoultimologin) VALUES
  (1, 'Administrador', 'admin', 'admin@parceirorural.example', 1, '0001-01-01'),
  (2, 'Automação', 'automacao', 'automacao@parceirorural.example', 0, '0001-01-01');
INSERT INTO dbo.colaborador (idusuario, administrador, contatodarevenda) VALUES (1, 1, 0), (2, 0, 0);
INSERT INTO dbo.usuariounidadeatendimento (id, idusuario, idunidadeatendimento) VALUES (1, 1, 1);

-- One menu entry per main screen (administrators get all menus; no Permissao rows are needed for them).
INSERT INTO dbo.menu (id, descricao, controller, action, invisivel) VALUES
  (1, 'Dashboard', 'Dashboard', 'Index', 0),
  (2, 'Propostas', 'Proposta', 'Index', 0),
  (3, 'Feriados', 'Feriado', 'Index', 0),
  (4, 'Unidades de atendimento', 'UnidadeDeAtendimento', 'Index', 0),
  (5, 'Colaboradores', 'Colaborador', 'Index', 0),
  (6, 'Menus', 'Menu', 'Index', 0),
  (7, 'Permissões', 'Permissao', 'Index', 0),
  (8, 'Relatórios', 'Relatorio', 'Index', 0),
  (9, 'Importações', 'Importacao', 'Index', 0),
  (10, 'Configurações', 'Configuracao', 'Index', 0),
  (11, 'Logs do sistema', 'SystemLog', 'Index', 0);

-- A menu item for each further screen a job starts from (screens that need a proposal id are reached from the proposal).
INSERT INTO dbo.menu (id, descricao, controller, action, invisivel) VALUES
  (12, 'Administração', 'Admin', 'Index', 0),
  (13, 'Assumir identidade', 'Admin', 'AssumirIdentidade', 0),
  (14, 'Usuários ativos', 'UsuarioAtivo', 'Index', 0),
  (15, 'Logs', 'Admin', 'Logs', 0),
  (16, 'Prioridade de análise', 'ConfiguracaoPrioridadeAnalise', 'Create', 0),
  (17, 'Perguntas frequentes', 'PerguntaFrequente', 'Index', 0),
  (18, 'Consultar perguntas frequentes', 'PerguntaFrequente', 'Consultar', 0),
  (19, 'Suporte', 'Suporte', 'Index', 0),
  (20, 'Política de privacidade', 'PoliticaDePrivacidade', 'Index', 0),
  (21, 'Relatórios de propostas', 'Proposta', 'Relatorio', 0),
  (22, 'Nova proposta', 'Proposta', 'Create', 0),
  (23, 'Nova proposta (fluxo novo)', 'NovaProposta', 'Criar', 0),
  (24, 'Renovação simplificada', 'RenovacaoSimplificada', 'Index', 0),
  (25, 'Proagro', 'Proagro', 'Index', 0),
  (26, 'Associados', 'Associado', 'Index', 0),
  (27, 'Contatos das unidades', 'UnidadeDeAtendimento', 'Contatos', 0),
  (28, 'Checklist fácil', 'ChecklistFacil', 'Index', 0),
  (29, 'Repositório de documentos', 'Repositorio', 'Consultar', 0),
  (30, 'Repositório técnico', 'RepositorioTecnico', 'Index', 0),
  (31, 'Campos dos anexos', 'Campo', 'Index', 0),
  (32, 'Lojas', 'Loja', 'Index', 0),
  (33, 'Empresas de revenda', 'EmpresaDeRevenda', 'Index', 0),
  (34, 'Lojistas', 'Lojista', 'Index', 0),
  (35, 'Vendedores', 'Vendedor', 'Index', 0),
  (36, 'Pré-propostas do lojista', 'PrePropostaDoLojista', 'Index', 0),
  (37, 'Revendas', 'Revenda', 'Index', 0),
  (38, 'Mensagens para lojista', 'MensagemParaLojista', 'Index', 0),
  (39, 'Mensagens para associado', 'MensagemParaAssociado', 'Index', 0),
  (40, 'Mensagens para gerente', 'MensagemParaGerente', 'Index', 0),
  (41, 'Mensagens para técnico', 'MensagemParaTecnico', 'Index', 0),
  (42, 'Mensagens SMS', 'MensagemSms', 'Index', 0),
  (43, 'Regiões', 'Regiao', 'Index', 0),
  (44, 'Cidades', 'Cidade', 'Index', 0),
  (45, 'Cargos', 'Cargo', 'Index', 0),
  (46, 'Técnicos agrônomos', 'TecnicoAgronomo', 'Index', 0),
  (47, 'Empresas de perícia', 'EmpresaDePericia', 'Index', 0),
  (48, 'Tipos de empréstimo', 'TipoDeEmprestimo', 'Index', 0),
  (49, 'Fontes de recurso', 'FonteDeRecurso', 'Index', 0),
  (50, 'Rateios', 'Rateio', 'Index', 0),
  (51, 'Débitos de rateio', 'DebitoDeRateio', 'Index', 0),
  (52, 'Códigos de tipo de recurso', 'CodigoTipoDeRecurso', 'Index', 0),
  (53, 'Tipos de limite', 'TipoDeLimite', 'Index', 0),
  (54, 'Tipos de seguro', 'TipoDeSeguro', 'Index', 0),
  (55, 'Tipos de instrumento de crédito', 'TipoDeInstrumentoDeCredito', 'Index', 0),
  (56, 'Tipos de garantia', 'TipoGarantia', 'Index', 0),
  (57, 'Tipos de pendência', 'TipoDePendencia', 'Index', 0),
  (58, 'Tipos de cultura', 'TipoDeCultura', 'Index', 0),
  (59, 'Sistemas de produção', 'SistemaDeProducao', 'Index', 0),
  (60, 'Regimes de criação', 'RegimeDeCriacao', 'Index', 0),
  (61, 'Empreendimentos', 'Empreendimento', 'Index', 0),
  (62, 'Tipos de cultura da CPR', 'TipoDeCulturaDaCedulaDoProdutorRural', 'Index', 0),
  (63, 'Tipos de animal da CPR', 'TipoDeAnimalDaCedulaDoProdutorRural', 'Index', 0),
  (64, 'Tipos de medida da CPR', 'TipoDeMedidaDaCedulaDoProdutorRural', 'Index', 0),
  (65, 'Anexos necessários', 'AnexoNecessario', 'Index', 0),
  (66, 'Agrupamentos de anexos', 'AgrupamentoDeAnexoNecessario', 'Index', 0),
  (67, 'Categorias do anexo', 'CategoriaDoAnexo', 'Index', 0),
  (68, 'Motivos de anexo', 'MotivoAnexo', 'Index', 0),
  (69, 'Motivos de devolução', 'MotivoDeDevolucao', 'Index', 0),
  (70, 'Apontamentos', 'Apontamento', 'Index', 0),
  (71, 'Ofícios', 'Oficio', 'Index', 0),
  (72, 'Declarações de responsabilidade ambiental', 'DeclaracaoDeResponsabilidadeAmbiental', 'Index', 0),
  (73, 'Declarações', 'Declaracao', 'Index', 0),
  (74, 'Declarações vinculadas', 'DeclaracaoVinculada', 'Index', 0),
  (75, 'Repositório (cadastro)', 'Repositorio', 'Index', 0),
  (76, 'Categorias do repositório', 'CategoriaDoRepositorio', 'Index', 0),
  (77, 'Eventos Proagro', 'EventoProagro', 'Index', 0),
  (78, 'Indexadores de juros', 'IndexadorJuro', 'Index', 0),
  (79, 'Motivos de anexo pendente', 'MotivoAnexoPendente', 'Index', 0),
  (80, 'Tipos de cultura (legado)', 'TipoCultura', 'Index', 0),
  (81, 'Unidades de atendimento (legado)', 'UnidadeAtendimento', 'Index', 0);

-- Permissions per user type (Permissao.TipoUsuario = TipoDeUsuario: collaborators by profile; technicians 7 (+9 for a
-- manager); sellers 13; shopkeepers 15, head office and branch), after the role checks of the code. Every type gets the Dashboard,
-- where each sign-in lands, and the FAQ, support, privacy and document pages.
INSERT INTO dbo.permissao (id, idmenu, tipousuario) VALUES
  (1, 1, 1), (2, 2, 1), (3, 18, 1), (4, 19, 1), (5, 20, 1), (6, 22, 1), (7, 23, 1), (8, 24, 1), (9, 25, 1), (10, 26, 1), (11, 27, 1), (12, 28, 1), (13, 29, 1), (14, 36, 1), (15, 37, 1),
  (16, 1, 2), (17, 2, 2), (18, 8, 2), (19, 18, 2), (20, 19, 2), (21, 20, 2), (22, 21, 2), (23, 22, 2), (24, 23, 2), (25, 24, 2), (26, 25, 2), (27, 26, 2), (28, 27, 2), (29, 28, 2), (30, 29, 2), (31, 36, 2), (32, 37, 2),
  (33, 1, 3), (34, 2, 3), (35, 8, 3), (36, 18, 3), (37, 19, 3), (38, 20, 3), (39, 21, 3), (40, 22, 3), (41, 26, 3), (42, 29, 3), (43, 49, 3), (44, 50, 3), (45, 51, 3),
  (46, 1, 4), (47, 2, 4), (48, 8, 4), (49, 18, 4), (50, 19, 4), (51, 20, 4), (52, 21, 4), (53, 22, 4), (54, 24, 4), (55, 25, 4), (56, 26, 4), (57, 27, 4), (58, 28, 4), (59, 29, 4), (60, 36, 4),
  (61, 1, 5), (62, 2, 5), (63, 18, 5), (64, 19, 5), (65, 20, 5), (66, 21, 5), (67, 22, 5), (68, 26, 5), (69, 29, 5),
  (70, 1, 6), (71, 2, 6), (72, 18, 6), (73, 19, 6), (74, 20, 6), (75, 21, 6), (76, 22, 6), (77, 26, 6), (78, 29, 6),
  (79, 1, 7), (80, 2, 7), (81, 18, 7), (82, 19, 7), (83, 20, 7), (84, 22, 7), (85, 25, 7), (86, 26, 7), (87, 29, 7), (88, 30, 7),
  (89, 1, 8), (90, 2, 8), (91, 8, 8), (92, 18, 8), (93, 19, 8), (94, 20, 8), (95, 21, 8), (96, 22, 8), (97, 26, 8), (98, 29, 8),
  (99, 1, 9), (100, 2, 9), (101, 8, 9), (102, 18, 9), (103, 19, 9), (104, 20, 9), (105, 21, 9), (106, 22, 9), (107, 25, 9), (108, 26, 9), (109, 29, 9), (110, 30, 9), (111, 46, 9), (112, 47, 9),
  (113, 1, 10), (114, 2, 10), (115, 18, 10), (116, 19, 10), (117, 20, 10), (118, 22, 10), (119, 29, 10), (120, 49, 10), (121, 50, 10), (122, 51, 10),
  (123, 1, 11), (124, 2, 11), (125, 18, 11), (126, 19, 11), (127, 20, 11), (128, 22, 11), (129, 23, 11), (130, 26, 11), (131, 28, 11), (132, 29, 11),
  (133, 1, 12), (134, 2, 12), (135, 8, 12), (136, 18, 12), (137, 19, 12), (138, 20, 12), (139, 22, 12), (140, 25, 12), (141, 29, 12), (142, 77, 12),
  (143, 1, 13), (144, 18, 13), (145, 19, 13), (146, 20, 13), (147, 29, 13), (148, 35, 13), (149, 37, 13),
  (150, 1, 14), (151, 18, 14), (152, 19, 14), (153, 20, 14), (154, 29, 14),
  (155, 1, 15), (156, 18, 15), (157, 19, 15), (158, 20, 15), (159, 29, 15), (160, 34, 15), (161, 36, 15),
  (162, 1, 60), (163, 2, 60), (164, 8, 60), (165, 18, 60), (166, 19, 60), (167, 20, 60), (168, 21, 60), (169, 22, 60), (170, 24, 60), (171, 25, 60), (172, 26, 60), (173, 27, 60), (174, 28, 60), (175, 29, 60), (176, 36, 60), (177, 37, 60),
  (178, 1, 61), (179, 2, 61), (180, 18, 61), (181, 19, 61), (182, 20, 61), (183, 22, 61), (184, 26, 61), (185, 29, 61);

-- The dashboard's counters link to the resale and proposal queues: every type that sees them may open them.
INSERT INTO dbo.permissao (id, idmenu, tipousuario) VALUES
  (186, 37, 3), (187, 37, 4), (188, 37, 5), (189, 37, 6), (190, 37, 7), (191, 37, 8), (192, 37, 9), (193, 37, 10), (194, 37, 11), (195, 37, 12), (196, 37, 14), (197, 37, 15), (198, 37, 61), (199, 2, 14);

-- The Proagro claims (seguros Proagro), where the dashboard's Proagro counters lead: the agency (creator, manager) and the
-- technicians open and send their claims, the head-office analyst runs the workflow.
INSERT INTO dbo.menu (id, descricao, controller, action, invisivel) VALUES (82, 'Seguros Proagro', 'SeguroProagro', 'Index', 0);
INSERT INTO dbo.permissao (id, idmenu, tipousuario) VALUES (200, 82, 1), (201, 82, 2), (202, 82, 4), (203, 82, 7), (204, 82, 9);

-- Settings (Chave = property name of IConfiguracoes / method of ConfiguracaoBLL; values as they read them).
INSERT INTO dbo.configuracao (id, chave, valor) VALUES
  (1, 'IdUsuarioDaAutomacao', '2'),
  (2, 'IdUnidadesPilotoParaFluxoNovo', '1'),
  (3, 'QuantidadeDiasPropostaComoInativa', '20'),
  (4, 'QuantidadeDeDiasParaParaDeExibirPropostaInativa', '120'),
  (5, 'QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado', '10'),
  (6, 'QuantidadeDiasPropostaReprovada', '720'),
  (7, 'QuantidadeDiasPropostaCancelada', '720'),
  (8, 'EmailHabilitado', 'False'),
  (9, 'SmsHabilitado', 'False');

-- An interest indexer: the new proposal's operation terms (and loan types) need one; the code compares none by name.
INSERT INTO dbo.indexadorjuro (id, descricao) VALUES (1, 'Pré-fixado');

-- Identity columns continue after the explicit ids.
ALTER TABLE dbo.regiao ALTER COLUMN id RESTART WITH 2;
ALTER TABLE dbo.cidade ALTER COLUMN id RESTART WITH 2;
ALTER TABLE dbo.unidadeatendimento ALTER COLUMN id RESTART WITH 2;
ALTER TABLE dbo.usuario ALTER COLUMN id RESTART WITH 3;
ALTER TABLE dbo.usuariounidadeatendimento ALTER COLUMN id RESTART WITH 2;
ALTER TABLE dbo.menu ALTER COLUMN id RESTART WITH 83;
ALTER TABLE dbo.permissao ALTER COLUMN id RESTART WITH 205;
ALTER TABLE dbo.configuracao ALTER COLUMN id RESTART WITH 10;
ALTER TABLE dbo.indexadorjuro ALTER COLUMN id RESTART WITH 2;
