CREATE PROCEDURE [dbo].[SelectTermos]
AS
BEGIN
    -- The terms in force: the latest active row.
    SELECT TOP 1 T.Id, T.PoliticaPrivacidadeApp, T.TermosUsoApp, T.TermosGeraisApp, T.TermosCookiesPlataforma,
           T.PoliticaPrivacidadePlataforma, T.TermosUsoPlataforma, T.LGPDPlataforma, T.Ativo, T.DataInclusao
    FROM [dbo].[Termos] T
    WHERE T.Ativo = 1
    ORDER BY T.Id DESC
END
