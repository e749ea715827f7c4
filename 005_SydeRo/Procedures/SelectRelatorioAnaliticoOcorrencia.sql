CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoOcorrencia]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The clock occurrences registered by the company's users in the period, with their type, note and
    -- image, narrowed by the user's current directorate, regional, branch and the promoter lists.
    SELECT O.Id, O.DataInclusao AS Data, U.Nome AS Usuario, CG.Nome AS Cargo, FI.Nome AS Filial, T.Nome AS TipoOcorrencia,
           O.Observacao, O.Imagem
    FROM [dbo].[OcorrenciaPontoEletronico] O
    INNER JOIN [dbo].[Usuario] U ON U.Id = O.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioDiretoria] UD ON UD.IdUsuario = U.Id AND UD.Ativo = 1 AND UD.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioRegional] UR ON UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    LEFT JOIN [dbo].[Valor] T ON T.Id = O.IdTipoOcorrencia
    WHERE O.IdEmpresa = @IdEmpresa AND O.Ativo = 1
      AND CAST(O.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(UD.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(UR.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY O.DataInclusao, O.Id
END
