CREATE PROCEDURE [dbo].[SelectRelatorioHistoricoChamadas]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The phone calls the company's users made or took in the period, by date, narrowed by the
    -- user's current directorate, regional and branch and by the promoter list (an empty list: all).
    SELECT U.Nome AS Usuario, H.Contato, H.Numero, H.Tipo, H.Data, H.Duracao
    FROM [dbo].[HistoricoChamadas] H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    WHERE U.IdEmpresa = @IdEmpresa AND H.Ativo = 1
      AND CAST(H.Data AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                                                      AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                                                     AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
                                                   AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
    ORDER BY H.Data, U.Nome
END
