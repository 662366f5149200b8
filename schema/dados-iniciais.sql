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

-- Identity columns continue after the explicit ids.
ALTER TABLE dbo.regiao ALTER COLUMN id RESTART WITH 2;
ALTER TABLE dbo.cidade ALTER COLUMN id RESTART WITH 2;
ALTER TABLE dbo.unidadeatendimento ALTER COLUMN id RESTART WITH 2;
ALTER TABLE dbo.usuario ALTER COLUMN id RESTART WITH 3;
ALTER TABLE dbo.usuariounidadeatendimento ALTER COLUMN id RESTART WITH 2;
ALTER TABLE dbo.menu ALTER COLUMN id RESTART WITH 12;
ALTER TABLE dbo.configuracao ALTER COLUMN id RESTART WITH 10;
